#pragma warning disable 1591

namespace Gefaehrdungskatalog {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f010000
			public const int black = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int gefaehrdung = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int gewerk = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int halfline = 2130771971;
			
			// aapt resource value: 0x7f010004
			public const int listdivider = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int listselback = 2130771973;
			
			// aapt resource value: 0x7f010006
			public const int listseltext = 2130771974;
			
			// aapt resource value: 0x7f010007
			public const int listtleback = 2130771975;
			
			// aapt resource value: 0x7f010008
			public const int loesung = 2130771976;
			
			// aapt resource value: 0x7f010009
			public const int panel = 2130771977;
			
			// aapt resource value: 0x7f01000a
			public const int pgeback = 2130771978;
			
			// aapt resource value: 0x7f01000b
			public const int pgetext = 2130771979;
			
			// aapt resource value: 0x7f01000c
			public const int tabback = 2130771980;
			
			// aapt resource value: 0x7f01000d
			public const int tabsele = 2130771981;
			
			// aapt resource value: 0x7f01000e
			public const int tabtext = 2130771982;
			
			// aapt resource value: 0x7f01000f
			public const int underline = 2130771983;
			
			// aapt resource value: 0x7f010010
			public const int tree_backcolor = 2130771984;
			
			// aapt resource value: 0x7f010011
			public const int tree_text = 2130771985;
			
			// aapt resource value: 0x7f010012
			public const int solidlines_alpha = 2130771986;
			
			// aapt resource value: 0x7f010013
			public const int buttontext = 2130771987;
			
			// aapt resource value: 0x7f010014
			public const int buttonback = 2130771988;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Dimension {
			
			// aapt resource value: 0x7f020000
			public const int dp001 = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int dp002 = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int dp003 = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int dp004 = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int dp005 = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int dp008 = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int dp020 = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int dp024 = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int dp025 = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int dp115 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int dp230 = 2130837514;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f030000
			public const int internet = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int listselector = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int minusblue = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int minusred = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int plusblue = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int plusred = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int search = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int squaregreen = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int tabheader = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int tabheadertext = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int ExtLink = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int PlusBlue = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int MinusBlue = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int PlusRed = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int MinusRed = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int SquareGreen = 2130903055;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f040001
			public const int explistviewGef = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int linearLayout1 = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int menu_browser = 2130968579;
			
			// aapt resource value: 0x7f040000
			public const int SplashImage = 2130968576;
			
			// aapt resource value: 0x7f040004
			public const int tabHost = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int textView1 = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int textViewTab = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int webView1 = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int tabhost1 = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int ListView1 = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int tabTitle = 2130968586;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f050000
			public const int NoContentLayout = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int Splash = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int TabLayout = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int TabMain = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int TabPage = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int WebLayout = 2131034117;
			
			// aapt resource value: 0x7f050006
			public const int activity_tab = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int ListViewTmpl = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int Indicator = 2131034120;
			
			// aapt resource value: 0x7f050009
			public const int activity_detail = 2131034121;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			
			// aapt resource value: 0x7f060000
			public const int web = 2131099648;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public class Mipmap {
			
			// aapt resource value: 0x7f070000
			public const int app_icon = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int app_icon_background = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int app_icon_foreground = 2131165186;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f080000
			public const int app_name = 2131230720;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f090000
			public const int Theme_Splash = 2131296256;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
