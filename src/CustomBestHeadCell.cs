/*
 * Single-line header view for the Bestimmung list, styled from DataModul and cut with an ellipsis
 * at the end; it is not clickable itself, so the list handles taps on the row.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace Gefaehrdungskatalog
  {
  public class CustomBestHeadCell : TextView
    {
    public CustomBestHeadCell(BestimmungAdapter Source):base(Source.Context)
      {
      SetPadding(DataModul.dp008,DataModul.dp004,DataModul.dp004,DataModul.dp004);
      SetBackgroundColor(DataModul.BackColor1);
      SetTextColor(DataModul.TextColor);
      Ellipsize = TextUtils.TruncateAt.End;
      Clickable = false;
      SetMaxLines(1);
      }
    
    public void UpdateText(String Text)
      {
      this.Text = Text;
      }
    }
  }
