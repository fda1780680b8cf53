/*
 * Row view for a Bestimmung laid out in two columns: a link icon and the short label on the left,
 * the long name on the right, a vertical line between them and a horizontal line at the bottom.
 * UpdateItem fills the child views. OnMeasure sizes the two texts and stores the column boundary
 * in BaseX, and OnLayout reads BaseX, so layout depends on a measure pass having run first. The
 * adapter reuses one instance for many entries.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Text.Style;

namespace Gefaehrdungskatalog
  {
  public class CustomBestItemCell : ViewGroup
    {
    private ImageView Icon;
    private TextView Text1;
    private TextView Text2;
    private View     Line1;
    private View     Line2;
    /// <summary>
    /// Left edge of the right column, set in OnMeasure and read in OnLayout.
    /// </summary>
    private Int32    BaseX;
    
    public CustomBestItemCell(BestimmungAdapter Source):base(Source.Context)
      {
      Line1 = new View(Context);
      Line1.SetBackgroundColor(DataModul.LineColor1);
      
      Line2 = new View(Context);
      Line2.SetBackgroundColor(DataModul.LineColor2);
      
      Icon = new ImageView(Context);
      
      Text1 = new TextView(Context);
      Text1.SetTextColor(DataModul.TextColor);
      
      Text2 = new TextView(Context);
      Text2.SetTextColor(DataModul.TextColor);
      
      AddView(Line1);
      AddView(Line2);
      AddView(Text1);
      AddView(Text2);
      AddView(Icon);
      
      Icon.Clickable = false;
      Text1.Clickable = false;
      Text2.Clickable = false;
      Line1.Clickable = false;
      Line2.Clickable = false;
      Clickable = false;
      }
    
    /// <summary>
    /// Only enabled entries get the icon, the same flag the adapter uses to decide whether a row
    /// can be clicked.
    /// </summary>
    public void UpdateItem(Bestimmung Item, Boolean AlteBezeichnungen)
      {
      if(Item != null)
        {
        if(Item.Enabled)
          Icon.SetImageDrawable(DataModul.LinkIcon);
        else
          Icon.SetImageDrawable(null);
        
        if(AlteBezeichnungen)
          {
          Text1.Text = Item.Kurz_Alt;
          Text2.Text = Item.Name_Alt;
          }
        else
          {
          Text1.Text = Item.Kurz;
          Text2.Text = Item.Name;
          }
        }
      }
    
    protected override void OnMeasure(Int32 wSpec, Int32 hSpec)
      {
      Int32 Width = MeasureSpec.GetSize(wSpec);
      
      // An entry with an empty short label is measured to zero height, and its texts are not
      // measured.
      if(string.IsNullOrEmpty(Text1.Text))
        {
        SetMeasuredDimension(Width,0);
        return;
        }
      
      if(DataModul.IsTablet)
        BaseX = DataModul.dp230;
      else
        BaseX = DataModul.dp115;
      
      // Text1 gets the left column minus the icon area; for example, with BaseX 230, dp024 48 and
      // dp004 8, that is 174 px. Text2 gets the width to the right of BaseX, less dp002.
      var WSpecS1 = MeasureSpec.MakeMeasureSpec(BaseX-DataModul.dp024-DataModul.dp004,MeasureSpecMode.Exactly);
      var WSpecS2 = MeasureSpec.MakeMeasureSpec(Width-BaseX-DataModul.dp002,MeasureSpecMode.Exactly);
      var HSpecS  = MeasureSpec.MakeMeasureSpec(1024,MeasureSpecMode.AtMost);
      
      Text1.Measure(WSpecS1,HSpecS);
      Text2.Measure(WSpecS2,HSpecS);
      
      // The row height is the taller of the two texts plus dp008, so a long name that wraps makes
      // the row taller.
      SetMeasuredDimension(Width,DataModul.dp008 + System.Math.Max(Text1.MeasuredHeight,Text2.MeasuredHeight));
      }
    
    protected override void OnLayout(bool changed, Int32 left, Int32 top, Int32 right, Int32 bottom)
      {
      // Wird von Parent Aufgerufen:
      var Height = bottom - top;
      var Width  = right  - left;

      Icon.Layout(DataModul.dp002,DataModul.dp003,DataModul.dp020,DataModul.dp024);
      Text1.Layout(DataModul.dp025,DataModul.dp003,DataModul.dp025 + Text1.MeasuredWidth,DataModul.dp004 + Text1.MeasuredHeight);
      
      // Vertical divider just left of the right column, inset dp004 from the top and dp005 from
      // the bottom.
      Line2.Layout(BaseX-DataModul.dp004,DataModul.dp004,BaseX-DataModul.dp003,Height-DataModul.dp005);
      
      Text2.Layout(BaseX,DataModul.dp003,BaseX + Text2.MeasuredWidth,DataModul.dp004 + Text2.MeasuredHeight);
      Line1.Layout(0,Height-DataModul.dp001,Width,Height);
      }
    }
  }
