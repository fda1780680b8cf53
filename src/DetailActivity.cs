/*
 * Shows one Loesung, selected by the long extra "lid", in up to two tabs: one lists its
 * Bestimmungen and one its Regelwerke, and each tab is added only when its list is non-empty. The
 * TabHost calls CreateTabContent with a tab's tag, and that method builds the matching adapter and
 * click handler, so the tags set in OnCreate must match the strings it tests. Tapping an enabled
 * row opens its link. Tapping the Bestimmungen header opens a dialog that switches that adapter
 * between old and new designations. The adapters are disposed in OnDestroy.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Text.Method;
using Android.Runtime;
using Android.Views;
using Android.Util;
using Android.Widget;
using Java.Lang;

namespace Gefaehrdungskatalog
  {
  /// <summary>
  /// Orientation and screen size changes do not recreate the activity, so its tabs and adapters
  /// survive a rotation.
  /// </summary>
  [Activity(Label = "SiGe Mobile", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
  public class DetailActivity : Activity, TabHost.ITabContentFactory
    {
    public delegate void AskCallback(bool AlteBezeichnungen);
    
    /// <summary>
    /// A dialog builder that shows the dialog from its own constructor and reports the choice
    /// through OnDone.
    /// </summary>
    private class AskDlg : AlertDialog.Builder, IDialogInterfaceOnClickListener
      {
      private AskCallback OnDone;
      
      
      void IDialogInterfaceOnClickListener.OnClick(IDialogInterface dialog, Int32 which)
        {
        // The positive button reports -1, so true selects the old designations and the neutral
        // button selects the new ones.
        OnDone(which == -1);
        Dispose();
        }
      
      public AskDlg(AskCallback OnDone, Activity Caller):base(Caller)
        {
        this.OnDone = OnDone;
        
        SetPositiveButton("bis Mai 2014 (alt)",this);
        SetNeutralButton("ab Mai 2014) (neu)",this);
        SetMessage("Datenstand wählen");
        Show();
        }
      }
    
    
    /// <summary>
    /// Set in OnCreate from DataModul.Loesungen and read later by CreateTabContent.
    /// </summary>
    private Loesung Item;
    
    private BestimmungAdapter bestAdapter;
    private RegelwerkAdapter werkAdapter;
    
    private void OnAsk(bool AlteBezeichnungen)
      {
      bestAdapter.AlteBezeichnungen = AlteBezeichnungen;
      bestAdapter.NotifyDataSetChanged();
      }
    
    private void OnBestimmungClick(object sender, AdapterView.ItemClickEventArgs e)
      {
      // Position 0 is the header row, which opens the dialog instead of a link.
      if(e.Position > 0)
        {
        Bestimmung Item = bestAdapter[e.Position];
        
        if(Item.Enabled)
          Utilities.OpenURL(this,Item.Link,false);
        }
      else
        new AskDlg(OnAsk,this);
      }
    
    private void OnRegelwerkClick(object sender, AdapterView.ItemClickEventArgs e)
      {
      ITreeItem Item = werkAdapter[e.Position];
      
      if(Item.Enabled)
        {
        // Only Regel rows carry a link; a tap on a group row opens nothing.
        if(Item is Regel)
          Utilities.OpenURL(this,(Item as Regel).Link,false);
        }
      }

    public View CreateTabContent(string tag)
      {
      View Root = LayoutInflater.Inflate(Resource.Layout.ListViewTmpl,null);
      var TabListView = Root.FindViewById<ListView>(Resource.Id.ListView1);
      
      TabListView.DividerHeight = 0;
      
      // Each adapter is created when its tab content is built and kept in a field for OnAsk and
      // OnDestroy.
      if(tag == "Bestimmungen")
        {
        bestAdapter = new BestimmungAdapter(this,Item.Bestimmungen);
        TabListView.Adapter = bestAdapter;
        TabListView.ItemClick += OnBestimmungClick;
        return Root;
        }
      
      if(tag == "Regeln")
        {
        werkAdapter = new RegelwerkAdapter(this,Item.Regelwerke);
        TabListView.Adapter = werkAdapter;
        TabListView.ItemClick += OnRegelwerkClick;
        }
      
      return Root;
      }


    public override bool OnOptionsItemSelected(IMenuItem item)
      {
      if(item.ItemId == Android.Resource.Id.Home)
        Finish();
      
      return base.OnOptionsItemSelected(item);
      }
    
    
    // Einstieg:
    protected override void OnCreate(Bundle bundle)
      {
      base.OnCreate(bundle);
      
      if(Utilities.VersionCheck(11))
        ActionBar.SetDisplayHomeAsUpEnabled(true);
      
      // If the extra is missing, 0 is used, and the lookup below decides whether a Loesung is
      // shown.
      Int64 LOID = Intent.GetLongExtra("lid",0L);
      
      if(DataModul.Loesungen.TryGetValue(LOID,out Item))
        {
        // If both lists are empty, the plain detail layout is used and no tabs exist.
        if(Item.Bestimmungen.Count > 0 || Item.Regelwerke.Count > 0)
          {
          SetContentView(Resource.Layout.activity_tab);
          TabHost TabView = FindViewById<TabHost>(Resource.Id.tabhost1);
          
          TabView.Setup();
          
          TabHost.TabSpec TabSpec;
          View TabIndicator;
          
          if(Item.Bestimmungen.Count > 0)
            {
            TabSpec = TabView.NewTabSpec("Bestimmungen");
            
            TabIndicator = LayoutInflater.Inflate(Resource.Layout.Indicator,null);
            
            TabIndicator.FindViewById<TextView>(Resource.Id.tabTitle).Text = "Bestimmungen";
            TabIndicator.FindViewById<TextView>(Resource.Id.tabTitle).Selected = true;
      
            TabSpec.SetIndicator(TabIndicator);
            TabSpec.SetContent(this);
            
            TabView.AddTab(TabSpec);
            }
          
          if(Item.Regelwerke.Count > 0)
            {
            TabSpec = TabView.NewTabSpec("Regeln");
      
            TabIndicator = LayoutInflater.Inflate(Resource.Layout.Indicator,null);
            
            TabIndicator.FindViewById<TextView>(Resource.Id.tabTitle).Text = "Regeln";
            TabIndicator.FindViewById<TextView>(Resource.Id.tabTitle).Selected = true;
            
            TabSpec.SetIndicator(TabIndicator);
            TabSpec.SetContent(this);
            
            TabView.AddTab(TabSpec);
            }
          
          // Selects the first tab that was added.
          TabView.CurrentTab = 0;
          }
        else
          SetContentView(Resource.Layout.activity_detail);
        
        Title = Item.Name;
        }
      else
        {
        // An id that is not found falls back to the plain layout with the app title.
        SetContentView(Resource.Layout.activity_detail);
        
        Title = "SiGe Mobile";
        }
      }
    
    
    // Ausstieg:
    protected override void OnDestroy()
      {
      base.OnDestroy();
      
      if(bestAdapter != null)
        bestAdapter.Dispose();
      
      if(werkAdapter != null)
        werkAdapter.Dispose();
      }
    }
  }
