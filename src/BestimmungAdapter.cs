/*
 * Supplies a ListView with a list of Bestimmung entries, with one extra header row at position 0
 * ahead of them. The header is drawn by a CustomBestHeadCell that states which data version is
 * active; the other rows are drawn by CustomBestItemCell. The public AlteBezeichnungen flag
 * chooses between old and new labels for both kinds of row, and whoever sets it must call
 * NotifyDataSetChanged afterwards.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Text.Format;

namespace Gefaehrdungskatalog
  {
  public class BestimmungAdapter : BaseAdapter<Bestimmung>
    {
    /// <summary>
    /// An empty Bestimmung kept at index 0 so that list positions match _Items indices; GetView
    /// never binds it to a cell.
    /// </summary>
    private Bestimmung _Empty;
    private List<Bestimmung> _Items;
    
    public Boolean AlteBezeichnungen {get;set;}
    
    public Context Context {get;private set;}

    public BestimmungAdapter(Activity Context, List<Bestimmung> Items)
      {
      this.Context = Context;
      
      _Empty = new Bestimmung();
      
      _Items = new List<Bestimmung>();
      _Items.Add(_Empty);
      _Items.AddRange(Items);
      }
    
    public override Bestimmung this[int position]
      {
      get{return _Items[position];}
      }
    
    public override bool AreAllItemsEnabled()
      {
      return false;
      }
    
    /// <summary>
    /// The header row stays enabled so a tap on it reaches the click handler; every other row
    /// follows its own Enabled flag.
    /// </summary>
    public override bool IsEnabled(int position)
      {
      if(position <= 0)
        return true;
      else
        return _Items[position].Enabled;
      }

    /// <summary>
    /// The header always reports id 0, whatever the empty entry holds.
    /// </summary>
    public override Int64 GetItemId(int position)
      {
      if(position > 0)
        return _Items[position].ID;
      else
        return 0;
      }
    
    public override bool HasStableIds{get{return true;}}

    public override int Count{get{return _Items.Count;}}
    
    public override int ViewTypeCount
      {
      get
        {
        return 2;
        }
      }
    
    /// <summary>
    /// Type 1 is the header and type 0 an item row, so recycling never hands one cell kind to the
    /// other.
    /// </summary>
    public override int GetItemViewType(int position)
      {
      if(position > 0)
        return 0;
      else
        return 1;
      }
    
    public override View GetView(int position, View convertView, ViewGroup parent)
      {
      if(position == 0)
        {
        CustomBestHeadCell Cell;
        
        // The type test also catches a null convertView and creates a new cell.
        if(convertView is CustomBestHeadCell)
          Cell = (CustomBestHeadCell)convertView;
        else
          Cell = new CustomBestHeadCell(this);
        
        if(AlteBezeichnungen)
          Cell.UpdateText("Stand: bis Mai 2014 (Hier tippen zum Ändern)");
        else
          Cell.UpdateText("Stand: ab Mai 2014 (Hier tippen zum Ändern)");
        
        return Cell;
        }
      else
        {
        Bestimmung Item = _Items[position];
        
        CustomBestItemCell Cell;
        
        if(convertView is CustomBestItemCell)
          Cell = (CustomBestItemCell)convertView;
        else
          Cell = new CustomBestItemCell(this);
        
        Cell.UpdateItem(Item,AlteBezeichnungen);
        
        return Cell;
        }
      }
    }
  }
