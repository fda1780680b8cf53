/*
 * Row view for a Regel, laid out in two columns like the Bestimmung row: link icon and ONum on the
 * left, Name on the right, a vertical divider at BaseX and a bottom line. OnMeasure sets BaseX,
 * and OnLayout uses it.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Text.Format;

namespace Gefaehrdungskatalog
  {
  public class CustomWerkItemCell : ViewGroup
    {
    private ImageView Icon;
    private TextView Text1;
    private TextView Text2;
    private View     Line1;
    private View     Line2;
    /// <summary>
    /// Column boundary shared between OnMeasure and OnLayout.
    /// </summary>
    private Int32    BaseX;
    
    public CustomWerkItemCell(RegelwerkAdapter Source):base(Source.Context)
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
    /// Only enabled rules get the icon, the same flag the adapter uses in IsEnabled and the click
    /// handler checks before opening a link.
    /// </summary>
    public void UpdateItem(Regel Item)
      {
      if(Item != null)
        {
        if(Item.Enabled)
          Icon.SetImageDrawable(DataModul.LinkIcon);
        else
          Icon.SetImageDrawable(null);
        
        Text1.Text = Item.ONum;
        Text2.Text = Item.Name;
        }
      }
    
    protected override void OnMeasure(Int32 wSpec, Int32 hSpec)
      {
      Int32 Width = MeasureSpec.GetSize(wSpec);
      
      // Unlike the Bestimmung row, a rule with an empty ONum keeps a fixed height of dp024 instead
      // of collapsing, and its texts are not measured.
      if(string.IsNullOrEmpty(Text1.Text))
        {
        SetMeasuredDimension(Width,DataModul.dp024);
        return;
        }
      
      // Tablets place the column boundary at dp230 and phones at dp115.
      if(DataModul.IsTablet)
        BaseX = DataModul.dp230;
      else
        BaseX = DataModul.dp115;
      
      // With a parent width of 1080 px and a BaseX of 230, Text2 is 1080 - 230 - dp002 wide. Text1
      // gets BaseX minus the icon space dp024 and the gap dp004.
      var WSpecS1 = MeasureSpec.MakeMeasureSpec(BaseX-DataModul.dp024-DataModul.dp004,MeasureSpecMode.Exactly);
      var WSpecS2 = MeasureSpec.MakeMeasureSpec(Width-BaseX-DataModul.dp002,MeasureSpecMode.Exactly);
      var HSpecS  = MeasureSpec.MakeMeasureSpec(1024,MeasureSpecMode.AtMost);
      
      Text1.Measure(WSpecS1,HSpecS);
      Text2.Measure(WSpecS2,HSpecS);
      
      SetMeasuredDimension(Width,DataModul.dp008 + System.Math.Max(Text1.MeasuredHeight,Text2.MeasuredHeight));
      }
    
    protected override void OnLayout(bool changed, Int32 left, Int32 top, Int32 right, Int32 bottom)
      {
      // Wird von Parent Aufgerufen:
      var Height = bottom - top;
      var Width  = right  - left;

      Icon.Layout(DataModul.dp002,DataModul.dp003,DataModul.dp020,DataModul.dp024);
      // The icon sits in the left margin, ending before dp025, where Text1 starts.
      Text1.Layout(DataModul.dp025,DataModul.dp003,DataModul.dp025 + Text1.MeasuredWidth,DataModul.dp004 + Text1.MeasuredHeight);
      
      Line2.Layout(BaseX-DataModul.dp004,DataModul.dp004,BaseX-DataModul.dp003,Height-DataModul.dp005);
      
      Text2.Layout(BaseX,DataModul.dp003,BaseX + Text2.MeasuredWidth,DataModul.dp004 + Text2.MeasuredHeight);
      Line1.Layout(0,Height-DataModul.dp001,Width,Height);
      }
    }
  }
