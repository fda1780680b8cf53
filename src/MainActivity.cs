/*
 * Opens the catalog browser with one tab for each top-level entry in DataModul.Katalog.Items, each
 * filled on demand with a list of that entry's children through TreeAdapter. A tab's tag is its
 * entry's index as text, which CreateTabContent parses back to find the entry. Every click goes to
 * TreeAdapter.ToggleItem first; DetailActivity starts only when that returns false and the item is
 * a Loesung.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Runtime;
using Android.Views;
using Android.Util;
using Android.Webkit;
using Android.Widget;

namespace Gefaehrdungskatalog
  {
  [Activity(Label = "SiGe Mobile", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
  public class MainActivity : Activity, TabHost.ITabContentFactory
    {
    public View CreateTabContent(string tag)
      {
      Int32 TabNr = Convert.ToInt32(tag);
      
      ITreeItem RootItem = DataModul.Katalog.Items[TabNr];
      
      // An entry without children gets an empty LinearLayout as its tab content.
      if(RootItem.Childs.Count > 0)
        {
        View ViewRoot = LayoutInflater.Inflate(Resource.Layout.ListViewTmpl,null);
        var TabListView = ViewRoot.FindViewById<ListView>(Resource.Id.ListView1);
        
        TabListView.ItemClick += OnItemClick;
        TabListView.Adapter = new TreeAdapter(this,RootItem.Childs);
        
        return ViewRoot;
        }
      
      return new LinearLayout(this);
      }
    
    
    private void OnItemClick(Object sender, AdapterView.ItemClickEventArgs e)
      {
      ITreeItem Item;
      
      if(!(((sender as ListView).Adapter as TreeAdapter).ToggleItem(e,out Item)))
        {
        if(Item is Loesung)
          {
          Intent NewAct = new Intent(this,typeof(DetailActivity));
          
          // The ID is stored under "lid", the key DetailActivity reads to look up the Loesung.
          NewAct.PutExtra("lid",Item.ID);
          StartActivity(NewAct);
          }
        }
      }


    // Einstieg:
    protected override void OnCreate(Bundle bundle)
      {
      base.OnCreate(bundle);
      
      Title = "SiGe Mobile";
      
      SetContentView(Resource.Layout.activity_tab);
      TabHost TabView = FindViewById<TabHost>(Resource.Id.tabhost1);
      
      TabView.Setup();
      
      for(Int32 i = 0; i < DataModul.Katalog.Items.Count; ++i)
        {
        ITreeItem Item = DataModul.Katalog.Items[i];
        
        // The index string is the tag that CreateTabContent converts back with Convert.ToInt32.
        TabHost.TabSpec TabSpec = TabView.NewTabSpec(i.ToString());
        
        View TabIndicator = LayoutInflater.Inflate(Resource.Layout.Indicator,null);
        TabIndicator.FindViewById<TextView>(Resource.Id.tabTitle).Text = Item.Name;
        TabIndicator.FindViewById<TextView>(Resource.Id.tabTitle).Selected = true;
        TabSpec.SetIndicator(TabIndicator);
        TabSpec.SetContent(this);
        
        TabView.AddTab(TabSpec);
        }
      
      // The first tab is selected only when the host has children.
      if(TabView.ChildCount > 0)
        TabView.CurrentTab = 0;
      }
    }
  }
