/*
 * Flattens a list of RegelWerk groups into one list for a ListView, with each group followed
 * directly by its Regel entries. Groups are drawn as CustomWerkHeadCell and rules as
 * CustomWerkItemCell. The Enabled flag of each entry decides whether its row can be clicked.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Text;

namespace Gefaehrdungskatalog
  {
  public class RegelwerkAdapter : BaseAdapter<ITreeItem>
    {
    private List<ITreeItem> _Items;
    
    public Context Context {get;private set;}

    public RegelwerkAdapter(Activity Context, List<RegelWerk> Items)
      {
      this.Context = Context;
      
      _Items = new List<ITreeItem>();
      
      // The order is a group, then its rules, then the next group; a group with no rules still
      // adds its header row.
      foreach(var Werk in Items)
        {
        _Items.Add(Werk);
        
        foreach(var Regel in Werk.Regeln)
          _Items.Add(Regel);
        }
      }
    
    public override ITreeItem this[int index] {get{return _Items[index];}}
    
    public override bool HasStableIds{get{return true;}}

    public override long GetItemId(int position)
      {
      var Item = _Items[position];
      
      // Group ids are shifted by a large constant so that a group and a rule with the same ID get
      // different item ids: ID 5 gives 9223372000000000005 for a group and 5 for a rule.
      if(Item is RegelWerk)
        return Item.ID + 9223372000000000000L;
      else
        return Item.ID;
      }

    public override int Count{get{return _Items.Count;}}
    
    public override bool AreAllItemsEnabled()
      {
      return false;
      }
    
    public override bool IsEnabled(int position)
      {
      return _Items[position].Enabled;
      }
    
    public override int ViewTypeCount
      {
      get
        {
        return 2;
        }
      }
    
    public override int GetItemViewType(int position)
      {
      // Type 0 is a rule row and type 1 everything else, matching the two cell kinds built in
      // GetView.
      if(_Items[position] is Regel)
        return 0;
      else
        return 1;
      }
    
    public override View GetView(int position, View convertView, ViewGroup parent)
      {
      var Item = _Items[position];
      
      if(Item is RegelWerk)
        {
        CustomWerkHeadCell Cell;
        
        if(convertView is CustomWerkHeadCell)
          Cell = (CustomWerkHeadCell)convertView;
        else
          Cell = new CustomWerkHeadCell(this);
        
        Cell.UpdateItem(Item);
        
        return Cell;
        }
      else if(Item is Regel)
        {
        CustomWerkItemCell Cell;
        
        if(convertView is CustomWerkItemCell)
          Cell = (CustomWerkItemCell)convertView;
        else
          Cell = new CustomWerkItemCell(this);
        
        Cell.UpdateItem(Item as Regel);
        
        return Cell;
        }

      return null;
      }
    }
  }
