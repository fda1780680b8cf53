/*
 * Header view for one RegelWerk group in the RegelwerkAdapter list. UpdateItem replaces the codes
 * "GM" and "BM" with longer titles, shows any other name unchanged, and does nothing when the item
 * is null.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Gefaehrdungskatalog
  {
  public class CustomWerkHeadCell : TextView
    {
    public CustomWerkHeadCell(RegelwerkAdapter Source):base(Source.Context)
      {
      SetPadding(DataModul.dp008,DataModul.dp004,DataModul.dp004,DataModul.dp004);
      SetBackgroundColor(DataModul.BackColor1);
      SetTextColor(DataModul.TextColor);
      Clickable = false;
      }
    
    public void UpdateItem(ITreeItem Item)
      {
      if(Item != null)
        {
        switch(Item.Name)
          {
          case "GM":
            Text = "Gelbe Mappe";
            break;
          case "BM":
            Text = "Blaue Mappe";
            break;
          default:
            Text = Item.Name;
            break;
          }
        }
      }
    }
  }
