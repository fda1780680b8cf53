/*
 * Launcher screen that shows a full-screen SVG splash image in portrait, loads the app data
 * through DataModul.Initialise, then opens MainActivity. NoHistory keeps it out of the back stack.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Graphics;

namespace Gefaehrdungskatalog
  {
  [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
  public class SplashActivity : Activity
    {
    protected override void OnCreate(Bundle bundle)
      {
      base.OnCreate(bundle);
      
      RequestedOrientation = ScreenOrientation.Portrait;
      
      ImageView Splash = new ImageView(this);
      
      Splash.SetScaleType(ImageView.ScaleType.FitCenter);
      Splash.LayoutParameters = new ViewGroup.LayoutParams(
        ViewGroup.LayoutParams.MatchParent,
        ViewGroup.LayoutParams.MatchParent);
      
      Splash.SetImageDrawable(Core.SvgDrawable.FromAsset(Assets,"Splash_2048x2732.svg"));
      Splash.SetBackgroundColor(Color.White);
      
      if(Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Honeycomb)
        Splash.SetLayerType(Android.Views.LayerType.Software,null);
      
      SetContentView(Splash);
      
      var handler = new Handler();
      
      // Posting delays the loading until OnCreate has returned, so the splash view is set before
      // the work runs on the UI thread.
      handler.Post(() =>
        {
        var StartTime = DateTime.Now;
        
        DataModul.Initialise(this);
        
        var Dur = DateTime.Now.Subtract(StartTime);
        
        // The splash stays up for at least 2000 ms in total: if loading took 700 ms, MainActivity
        // starts after a further ceil(1300) = 1300 ms; if loading took 2000 ms or more, it starts
        // at once.
        if(Dur.TotalMilliseconds >= 2000.0)
          StartActivity(new Intent(this,typeof(MainActivity)));
        else
          {
          handler.PostDelayed(() =>
            StartActivity(new Intent(this,typeof(MainActivity)))
            ,(Int64)Math.Ceiling(2000.0-Dur.TotalMilliseconds));
          }
        });
      }
    }
  }
