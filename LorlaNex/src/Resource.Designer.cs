#pragma warning disable 1591

namespace LorlaNex
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
			global::MiteMex.Resource.String.ApplicationName = global::LorlaNex.Resource.String.ApplicationName;
			global::MiteMex.Resource.String.Hello = global::LorlaNex.Resource.String.Hello;
			global::Core_Details_Android.Resource.String.ApplicationName = global::LorlaNex.Resource.String.ApplicationName;
			global::Core_Details_Android.Resource.String.Hello = global::LorlaNex.Resource.String.Hello;
		}
		
		public partial class Attribute
		{
			
			// aapt resource value: 0x7f010000
			public const int font = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int fontProviderAuthority = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int fontProviderCerts = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int fontProviderFetchStrategy = 2130771971;
			
			// aapt resource value: 0x7f010004
			public const int fontProviderFetchTimeout = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int fontProviderPackage = 2130771973;
			
			// aapt resource value: 0x7f010006
			public const int fontProviderQuery = 2130771974;
			
			// aapt resource value: 0x7f010007
			public const int fontStyle = 2130771975;
			
			// aapt resource value: 0x7f010008
			public const int fontWeight = 2130771976;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Boolean
		{
			
			// aapt resource value: 0x7f020000
			public const int abc_action_bar_embed_tabs = 2130837504;
			
			static Boolean()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean()
			{
			}
		}
		
		public partial class Color
		{
			
			// aapt resource value: 0x7f030003
			public const int Eldadex_accent = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int Eldadex_control_background = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int Eldadex_control_button = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int Eldadex_control_button_text = 2130903046;
			
			// aapt resource value: 0x7f030000
			public const int Eldadex_Control_Selector = 2130903040;
			
			// aapt resource value: 0x7f030007
			public const int Eldadex_control_text_dark = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int Eldadex_control_text_light = 2130903048;
			
			// aapt resource value: 0x7f03000c
			public const int Eldadex_Green = 2130903052;
			
			// aapt resource value: 0x7f030001
			public const int Eldadex_ListView_Divider = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int Eldadex_ListView_Hint = 2130903042;
			
			// aapt resource value: 0x7f030009
			public const int Eldadex_primary = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int Eldadex_primary_dark = 2130903050;
			
			// aapt resource value: 0x7f03000d
			public const int Eldadex_Red = 2130903053;
			
			// aapt resource value: 0x7f03000b
			public const int Eldadex_window_background = 2130903051;
			
			// aapt resource value: 0x7f03000e
			public const int notification_action_color_filter = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int notification_icon_bg_color = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int notification_material_background_media_default_color = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int primary_text_default_material_dark = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int ripple_material_light = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int secondary_text_default_material_dark = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int secondary_text_default_material_light = 2130903060;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Dimension
		{
			
			// aapt resource value: 0x7f040000
			public const int activity_horizontal_padding = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int compat_button_inset_horizontal_material = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int compat_button_inset_vertical_material = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int compat_button_padding_horizontal_material = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int compat_button_padding_vertical_material = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int compat_control_corner_material = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int control_divider_height = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int control_horizontal_padding = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int control_larger_height = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int control_smaller_width = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int control_spinner_font_size = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int control_standard_font_size = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int control_standard_height = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int control_vertical_padding = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int control_vertical_spacing = 2130968590;
			
			// aapt resource value: 0x7f04000f
			public const int notification_action_icon_size = 2130968591;
			
			// aapt resource value: 0x7f040010
			public const int notification_action_text_size = 2130968592;
			
			// aapt resource value: 0x7f040011
			public const int notification_big_circle_margin = 2130968593;
			
			// aapt resource value: 0x7f040012
			public const int notification_content_margin_start = 2130968594;
			
			// aapt resource value: 0x7f040013
			public const int notification_large_icon_height = 2130968595;
			
			// aapt resource value: 0x7f040014
			public const int notification_large_icon_width = 2130968596;
			
			// aapt resource value: 0x7f040015
			public const int notification_main_column_padding_top = 2130968597;
			
			// aapt resource value: 0x7f040016
			public const int notification_media_narrow_margin = 2130968598;
			
			// aapt resource value: 0x7f040017
			public const int notification_right_icon_size = 2130968599;
			
			// aapt resource value: 0x7f040018
			public const int notification_right_side_padding_top = 2130968600;
			
			// aapt resource value: 0x7f040019
			public const int notification_small_icon_background_padding = 2130968601;
			
			// aapt resource value: 0x7f04001a
			public const int notification_small_icon_size_as_large = 2130968602;
			
			// aapt resource value: 0x7f04001b
			public const int notification_subtext_size = 2130968603;
			
			// aapt resource value: 0x7f04001c
			public const int notification_top_pad = 2130968604;
			
			// aapt resource value: 0x7f04001d
			public const int notification_top_pad_large_text = 2130968605;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f050000
			public const int BillofmaterialsPNG24 = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int ButtonStyle_MainMenu = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int ButtonStyle_Medium = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int ColdStore = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int ConsignmentsPNG24 = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int ConsignmentsrecieptsPNG24 = 2131034117;
			
			// aapt resource value: 0x7f050006
			public const int EldadexIcon = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int EldadexIconLong = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int CustomersPNG24 = 2131034120;
			
			// aapt resource value: 0x7f050009
			public const int DispatchesPNG24 = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int EntryPNG8 = 2131034122;
			
			// aapt resource value: 0x7f05000b
			public const int FarmingPNG24 = 2131034123;
			
			// aapt resource value: 0x7f05000c
			public const int FieldsPNG24 = 2131034124;
			
			// aapt resource value: 0x7f05000d
			public const int GroupsNEWPNG24 = 2131034125;
			
			// aapt resource value: 0x7f05000e
			public const int GroupsPNG24 = 2131034126;
			
			// aapt resource value: 0x7f05000f
			public const int Icon = 2131034127;
			
			// aapt resource value: 0x7f050010
			public const int Image = 2131034128;
			
			// aapt resource value: 0x7f050011
			public const int notification_action_background = 2131034129;
			
			// aapt resource value: 0x7f050012
			public const int notification_bg = 2131034130;
			
			// aapt resource value: 0x7f050013
			public const int notification_bg_low = 2131034131;
			
			// aapt resource value: 0x7f050014
			public const int notification_bg_low_normal = 2131034132;
			
			// aapt resource value: 0x7f050015
			public const int notification_bg_low_pressed = 2131034133;
			
			// aapt resource value: 0x7f050016
			public const int notification_bg_normal = 2131034134;
			
			// aapt resource value: 0x7f050017
			public const int notification_bg_normal_pressed = 2131034135;
			
			// aapt resource value: 0x7f050018
			public const int notification_icon_background = 2131034136;
			
			// aapt resource value: 0x7f050019
			public const int notification_template_icon_bg = 2131034137;
			
			// aapt resource value: 0x7f05001a
			public const int notification_template_icon_low_bg = 2131034138;
			
			// aapt resource value: 0x7f05001b
			public const int notification_tile_bg = 2131034139;
			
			// aapt resource value: 0x7f05001c
			public const int notify_panel_notification_icon_bg = 2131034140;
			
			// aapt resource value: 0x7f05001d
			public const int Pallet = 2131034141;
			
			// aapt resource value: 0x7f05001e
			public const int PalletePNG24 = 2131034142;
			
			// aapt resource value: 0x7f05001f
			public const int PalletNew24 = 2131034143;
			
			// aapt resource value: 0x7f050020
			public const int PlotsPNG24 = 2131034144;
			
			// aapt resource value: 0x7f050021
			public const int ProductionPNG24 = 2131034145;
			
			// aapt resource value: 0x7f050022
			public const int ProductsPNG24 = 2131034146;
			
			// aapt resource value: 0x7f050023
			public const int ProgressBarStyle = 2131034147;
			
			// aapt resource value: 0x7f050024
			public const int Purchase2PNG8 = 2131034148;
			
			// aapt resource value: 0x7f050025
			public const int PurchaseNEWPNG24 = 2131034149;
			
			// aapt resource value: 0x7f050026
			public const int PurchasePNG24 = 2131034150;
			
			// aapt resource value: 0x7f050027
			public const int Sales = 2131034151;
			
			// aapt resource value: 0x7f050028
			public const int SalesordersPNG8 = 2131034152;
			
			// aapt resource value: 0x7f050029
			public const int Settingsbutton = 2131034153;
			
			// aapt resource value: 0x7f05002a
			public const int SettingsPNG24 = 2131034154;
			
			// aapt resource value: 0x7f05002b
			public const int StockPNG24 = 2131034155;
			
			// aapt resource value: 0x7f05002c
			public const int StockreportsPNG24 = 2131034156;
			
			// aapt resource value: 0x7f05002d
			public const int SuppliersPNG24 = 2131034157;
			
			// aapt resource value: 0x7f05002e
			public const int TouchscreensimPNG24 = 2131034158;
			
			// aapt resource value: 0x7f05002f
			public const int Tray = 2131034159;
			
			// aapt resource value: 0x7f050030
			public const int TrayPNG24 = 2131034160;
			
			// aapt resource value: 0x7f050031
			public const int User = 2131034161;
			
			// aapt resource value: 0x7f050032
			public const int VarietiesPNG24 = 2131034162;
			
			// aapt resource value: 0x7f050033
			public const int Vehicle = 2131034163;
			
			// aapt resource value: 0x7f050034
			public const int VehiclePNG24 = 2131034164;
			
			// aapt resource value: 0x7f050035
			public const int YieldreportPNG24 = 2131034165;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f0600b8
			public const int action0 = 2131099832;
			
			// aapt resource value: 0x7f0600bd
			public const int actions = 2131099837;
			
			// aapt resource value: 0x7f0600b9
			public const int action_container = 2131099833;
			
			// aapt resource value: 0x7f0600ba
			public const int action_divider = 2131099834;
			
			// aapt resource value: 0x7f0600bb
			public const int action_image = 2131099835;
			
			// aapt resource value: 0x7f0600bc
			public const int action_text = 2131099836;
			
			// aapt resource value: 0x7f060000
			public const int APIAddressRequest_btnSubmit = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int APIAddressRequest_lblAccessCode = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int APIAddressRequest_lblCustomerCode = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int APIAddressRequest_lblTitle = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int APIAddressRequest_txtAccessCode = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int APIAddressRequest_txtCustomerCode = 2131099653;
			
			// aapt resource value: 0x7f0600be
			public const int @async = 2131099838;
			
			// aapt resource value: 0x7f060006
			public const int BarcodeScanner_svCameraFeed = 2131099654;
			
			// aapt resource value: 0x7f0600bf
			public const int blocking = 2131099839;
			
			// aapt resource value: 0x7f0600c0
			public const int cancel_action = 2131099840;
			
			// aapt resource value: 0x7f0600c1
			public const int chronometer = 2131099841;
			
			// aapt resource value: 0x7f060007
			public const int ConsignmentLines_lblConsignmentNumber = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int ConsignmentLines_lstConsignmentLines = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int ConsignmentList_lstConsignmentList = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public const int ConsignmentPalletAllocation_btnSave = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int ConsignmentPalletAllocation_layPallets = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int ConsignmentPalletAllocation_lblAllocatedTotal = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int ConsignmentPalletAllocation_lblAllocatedTotalHeader = 2131099661;
			
			// aapt resource value: 0x7f06000e
			public const int ConsignmentPalletAllocation_lblPalletsHeader = 2131099662;
			
			// aapt resource value: 0x7f06000f
			public const int ConsignmentPalletAllocation_lblTrayTotal = 2131099663;
			
			// aapt resource value: 0x7f060010
			public const int ConsignmentPalletAllocation_lblTrayTotalHeader = 2131099664;
			
			// aapt resource value: 0x7f060011
			public const int ConsignmentPallet_btnAllocate = 2131099665;
			
			// aapt resource value: 0x7f060012
			public const int ConsignmentPallet_chkDeliveryVehicleCleanAndHygenic = 2131099666;
			
			// aapt resource value: 0x7f060013
			public const int ConsignmentPallet_chkPackagingFreeFromContamination = 2131099667;
			
			// aapt resource value: 0x7f060014
			public const int ConsignmentPallet_chkPalletsIntactOnReciept = 2131099668;
			
			// aapt resource value: 0x7f060015
			public const int ConsignmentPallet_chkSecondClass = 2131099669;
			
			// aapt resource value: 0x7f060016
			public const int ConsignmentPallet_dpHarvestDate = 2131099670;
			
			// aapt resource value: 0x7f060017
			public const int ConsignmentPallet_lblConsignmentNumber = 2131099671;
			
			// aapt resource value: 0x7f060018
			public const int ConsignmentPallet_lblDeliveryNote_Title = 2131099672;
			
			// aapt resource value: 0x7f060019
			public const int ConsignmentPallet_lblDeliveryVehicleCleanAndHygenic = 2131099673;
			
			// aapt resource value: 0x7f06001a
			public const int ConsignmentPallet_lblHarvestDate = 2131099674;
			
			// aapt resource value: 0x7f06001b
			public const int ConsignmentPallet_lblNumberOfPallets_Title = 2131099675;
			
			// aapt resource value: 0x7f06001c
			public const int ConsignmentPallet_lblPackagingFreeFromContamination = 2131099676;
			
			// aapt resource value: 0x7f06001d
			public const int ConsignmentPallet_lblPalletsIntactOnReciept = 2131099677;
			
			// aapt resource value: 0x7f06001e
			public const int ConsignmentPallet_lblProductName = 2131099678;
			
			// aapt resource value: 0x7f06001f
			public const int ConsignmentPallet_lblProductName_Title = 2131099679;
			
			// aapt resource value: 0x7f060020
			public const int ConsignmentPallet_lblQuantity = 2131099680;
			
			// aapt resource value: 0x7f060021
			public const int ConsignmentPallet_lblQuantityToRecieve_Title = 2131099681;
			
			// aapt resource value: 0x7f060022
			public const int ConsignmentPallet_lblQuantity_Title = 2131099682;
			
			// aapt resource value: 0x7f060023
			public const int ConsignmentPallet_lblSecondClass_Header = 2131099683;
			
			// aapt resource value: 0x7f060024
			public const int ConsignmentPallet_txtDeliveryNote = 2131099684;
			
			// aapt resource value: 0x7f060025
			public const int ConsignmentPallet_txtNumberOfPallets = 2131099685;
			
			// aapt resource value: 0x7f060026
			public const int ConsignmentPallet_txtQuantityToRecieve = 2131099686;
			
			// aapt resource value: 0x7f060027
			public const int ControlTesting_Spinner = 2131099687;
			
			// aapt resource value: 0x7f060028
			public const int ControlTesting_TextView1 = 2131099688;
			
			// aapt resource value: 0x7f060029
			public const int ControlTesting_TextView2 = 2131099689;
			
			// aapt resource value: 0x7f06002a
			public const int ControlTesting_button1 = 2131099690;
			
			// aapt resource value: 0x7f06002b
			public const int ControlTesting_button2 = 2131099691;
			
			// aapt resource value: 0x7f06002c
			public const int ControlTesting_numberpicker = 2131099692;
			
			// aapt resource value: 0x7f06002d
			public const int ControlTesting_textbox1 = 2131099693;
			
			// aapt resource value: 0x7f06002e
			public const int ControlTesting_textbox2 = 2131099694;
			
			// aapt resource value: 0x7f06002f
			public const int DespatchLines_lstDespatchLines = 2131099695;
			
			// aapt resource value: 0x7f060030
			public const int DespatchList_lstDespatchList = 2131099696;
			
			// aapt resource value: 0x7f060031
			public const int DespatchPallet_btnSave = 2131099697;
			
			// aapt resource value: 0x7f060032
			public const int DespatchPallet_btnSearch = 2131099698;
			
			// aapt resource value: 0x7f060033
			public const int DespatchPallet_lblCurrentQuantity = 2131099699;
			
			// aapt resource value: 0x7f060034
			public const int DespatchPallet_lblCurrentQuantity_Title = 2131099700;
			
			// aapt resource value: 0x7f060035
			public const int DespatchPallet_lblLocation = 2131099701;
			
			// aapt resource value: 0x7f060036
			public const int DespatchPallet_lblLocation_Title = 2131099702;
			
			// aapt resource value: 0x7f060037
			public const int DespatchPallet_lblPalletNumber = 2131099703;
			
			// aapt resource value: 0x7f060038
			public const int DespatchPallet_lblPalletNumber_Body = 2131099704;
			
			// aapt resource value: 0x7f060039
			public const int DespatchPallet_lblPalletNumber_Title = 2131099705;
			
			// aapt resource value: 0x7f06003a
			public const int DespatchPallet_lblProductCode = 2131099706;
			
			// aapt resource value: 0x7f06003b
			public const int DespatchPallet_lblProductCode_Title = 2131099707;
			
			// aapt resource value: 0x7f06003c
			public const int DespatchPallet_lblProductName = 2131099708;
			
			// aapt resource value: 0x7f06003d
			public const int DespatchPallet_lblProductName_Title = 2131099709;
			
			// aapt resource value: 0x7f06003e
			public const int DespatchPallet_lblSupplier = 2131099710;
			
			// aapt resource value: 0x7f06003f
			public const int DespatchPallet_lblSupplier_Title = 2131099711;
			
			// aapt resource value: 0x7f060040
			public const int DespatchPallet_lblTrailerLocation_Title = 2131099712;
			
			// aapt resource value: 0x7f060041
			public const int DespatchPallet_numLocation = 2131099713;
			
			// aapt resource value: 0x7f060042
			public const int DespatchPallet_txtPalletNumber = 2131099714;
			
			// aapt resource value: 0x7f0600c2
			public const int end_padder = 2131099842;
			
			// aapt resource value: 0x7f0600c3
			public const int forever = 2131099843;
			
			// aapt resource value: 0x7f0600c4
			public const int icon = 2131099844;
			
			// aapt resource value: 0x7f0600c5
			public const int icon_group = 2131099845;
			
			// aapt resource value: 0x7f0600c6
			public const int info = 2131099846;
			
			// aapt resource value: 0x7f0600c7
			public const int italic = 2131099847;
			
			// aapt resource value: 0x7f0600c8
			public const int line1 = 2131099848;
			
			// aapt resource value: 0x7f0600c9
			public const int line3 = 2131099849;
			
			// aapt resource value: 0x7f060043
			public const int MainMenu_btnBookIn = 2131099715;
			
			// aapt resource value: 0x7f060044
			public const int MainMenu_btnDespatch = 2131099716;
			
			// aapt resource value: 0x7f060045
			public const int MainMenu_btnLogOff = 2131099717;
			
			// aapt resource value: 0x7f060046
			public const int MainMenu_btnMovePallet = 2131099718;
			
			// aapt resource value: 0x7f060047
			public const int MainMenu_btnPalletDetails = 2131099719;
			
			// aapt resource value: 0x7f060048
			public const int MainMenu_btnSplitPallet = 2131099720;
			
			// aapt resource value: 0x7f06004b
			public const int Main_btnLogin = 2131099723;
			
			// aapt resource value: 0x7f060049
			public const int Main_EldadexLogo = 2131099721;
			
			// aapt resource value: 0x7f06004c
			public const int Main_lblPassword = 2131099724;
			
			// aapt resource value: 0x7f06004d
			public const int Main_lblUsername = 2131099725;
			
			// aapt resource value: 0x7f06004a
			public const int Main_LogInProgress = 2131099722;
			
			// aapt resource value: 0x7f06004e
			public const int Main_txtPassword = 2131099726;
			
			// aapt resource value: 0x7f06004f
			public const int Main_txtUsername = 2131099727;
			
			// aapt resource value: 0x7f0600ca
			public const int media_actions = 2131099850;
			
			// aapt resource value: 0x7f0600cb
			public const int normal = 2131099851;
			
			// aapt resource value: 0x7f0600cc
			public const int notification_background = 2131099852;
			
			// aapt resource value: 0x7f0600cd
			public const int notification_main_column = 2131099853;
			
			// aapt resource value: 0x7f0600ce
			public const int notification_main_column_container = 2131099854;
			
			// aapt resource value: 0x7f060050
			public const int PalletBookIn_btnSave = 2131099728;
			
			// aapt resource value: 0x7f060051
			public const int PalletBookIn_btnSearch = 2131099729;
			
			// aapt resource value: 0x7f060052
			public const int PalletBookIn_chkSecondClass = 2131099730;
			
			// aapt resource value: 0x7f060053
			public const int PalletBookIn_lblActaulQuantity_Header = 2131099731;
			
			// aapt resource value: 0x7f060054
			public const int PalletBookIn_lblCurrentQuantity = 2131099732;
			
			// aapt resource value: 0x7f060055
			public const int PalletBookIn_lblCurrentQuantity_Title = 2131099733;
			
			// aapt resource value: 0x7f060056
			public const int PalletBookIn_lblLocation = 2131099734;
			
			// aapt resource value: 0x7f060057
			public const int PalletBookIn_lblLocation_Title = 2131099735;
			
			// aapt resource value: 0x7f060058
			public const int PalletBookIn_lblPalletNumber = 2131099736;
			
			// aapt resource value: 0x7f060059
			public const int PalletBookIn_lblPalletNumber_Header = 2131099737;
			
			// aapt resource value: 0x7f06005a
			public const int PalletBookIn_lblPalletNumber_Title = 2131099738;
			
			// aapt resource value: 0x7f06005b
			public const int PalletBookIn_lblProductCode = 2131099739;
			
			// aapt resource value: 0x7f06005c
			public const int PalletBookIn_lblProductCode_Title = 2131099740;
			
			// aapt resource value: 0x7f06005d
			public const int PalletBookIn_lblProductName = 2131099741;
			
			// aapt resource value: 0x7f06005e
			public const int PalletBookIn_lblProductName_Title = 2131099742;
			
			// aapt resource value: 0x7f06005f
			public const int PalletBookIn_lblSecondClass_Header = 2131099743;
			
			// aapt resource value: 0x7f060060
			public const int PalletBookIn_lblSupplier = 2131099744;
			
			// aapt resource value: 0x7f060061
			public const int PalletBookIn_lblSupplier_Title = 2131099745;
			
			// aapt resource value: 0x7f060062
			public const int PalletBookIn_txtActualQuantity = 2131099746;
			
			// aapt resource value: 0x7f060063
			public const int PalletBookIn_txtPalletNumber = 2131099747;
			
			// aapt resource value: 0x7f060064
			public const int PalletDetails_btnParentPallet = 2131099748;
			
			// aapt resource value: 0x7f060065
			public const int PalletDetails_btnSearch = 2131099749;
			
			// aapt resource value: 0x7f060066
			public const int PalletDetails_imgBarcodes = 2131099750;
			
			// aapt resource value: 0x7f060067
			public const int PalletDetails_lblCreatedDate = 2131099751;
			
			// aapt resource value: 0x7f060068
			public const int PalletDetails_lblCreatedDate_Title = 2131099752;
			
			// aapt resource value: 0x7f060069
			public const int PalletDetails_lblCurrentQuantity = 2131099753;
			
			// aapt resource value: 0x7f06006a
			public const int PalletDetails_lblCurrentQuantity_Title = 2131099754;
			
			// aapt resource value: 0x7f06006b
			public const int PalletDetails_lblDepotDate = 2131099755;
			
			// aapt resource value: 0x7f06006c
			public const int PalletDetails_lblDepotDate_Title = 2131099756;
			
			// aapt resource value: 0x7f06006d
			public const int PalletDetails_lblLocation = 2131099757;
			
			// aapt resource value: 0x7f06006e
			public const int PalletDetails_lblLocation_Title = 2131099758;
			
			// aapt resource value: 0x7f06006f
			public const int PalletDetails_lblMaxDepotDate = 2131099759;
			
			// aapt resource value: 0x7f060070
			public const int PalletDetails_lblMaxDepotDate_Title = 2131099760;
			
			// aapt resource value: 0x7f060071
			public const int PalletDetails_lblMinDepotDate = 2131099761;
			
			// aapt resource value: 0x7f060072
			public const int PalletDetails_lblMinDepotDate_Title = 2131099762;
			
			// aapt resource value: 0x7f060073
			public const int PalletDetails_lblOriginalQuantity = 2131099763;
			
			// aapt resource value: 0x7f060074
			public const int PalletDetails_lblOriginalQuantity_Title = 2131099764;
			
			// aapt resource value: 0x7f060075
			public const int PalletDetails_lblPalletNumber = 2131099765;
			
			// aapt resource value: 0x7f060076
			public const int PalletDetails_lblPalletNumber_Header = 2131099766;
			
			// aapt resource value: 0x7f060077
			public const int PalletDetails_lblPalletNumber_Title = 2131099767;
			
			// aapt resource value: 0x7f060078
			public const int PalletDetails_lblParentPallet_Title = 2131099768;
			
			// aapt resource value: 0x7f060079
			public const int PalletDetails_lblProductCode = 2131099769;
			
			// aapt resource value: 0x7f06007a
			public const int PalletDetails_lblProductCode_Title = 2131099770;
			
			// aapt resource value: 0x7f06007b
			public const int PalletDetails_lblProductName = 2131099771;
			
			// aapt resource value: 0x7f06007c
			public const int PalletDetails_lblProductName_Title = 2131099772;
			
			// aapt resource value: 0x7f06007d
			public const int PalletDetails_lblQAStatus = 2131099773;
			
			// aapt resource value: 0x7f06007e
			public const int PalletDetails_lblQAStatus_Title = 2131099774;
			
			// aapt resource value: 0x7f06007f
			public const int PalletDetails_lblStatus = 2131099775;
			
			// aapt resource value: 0x7f060080
			public const int PalletDetails_lblStatus_Title = 2131099776;
			
			// aapt resource value: 0x7f060081
			public const int PalletDetails_lblSupplier = 2131099777;
			
			// aapt resource value: 0x7f060082
			public const int PalletDetails_lblSupplier_Title = 2131099778;
			
			// aapt resource value: 0x7f060083
			public const int PalletDetails_lblUsedQuantity = 2131099779;
			
			// aapt resource value: 0x7f060084
			public const int PalletDetails_lblUsedQuantity_Title = 2131099780;
			
			// aapt resource value: 0x7f060085
			public const int PalletDetails_txtPalletNumber = 2131099781;
			
			// aapt resource value: 0x7f060086
			public const int PalletMove_btnMovePallet = 2131099782;
			
			// aapt resource value: 0x7f060087
			public const int PalletMove_btnSearch = 2131099783;
			
			// aapt resource value: 0x7f060088
			public const int PalletMove_lblCurrentQuantity = 2131099784;
			
			// aapt resource value: 0x7f060089
			public const int PalletMove_lblCurrentQuantity_Title = 2131099785;
			
			// aapt resource value: 0x7f06008a
			public const int PalletMove_lblLocation = 2131099786;
			
			// aapt resource value: 0x7f06008b
			public const int PalletMove_lblLocation_Title = 2131099787;
			
			// aapt resource value: 0x7f06008c
			public const int PalletMove_lblNewLocation_Title = 2131099788;
			
			// aapt resource value: 0x7f06008d
			public const int PalletMove_lblPalletNumber = 2131099789;
			
			// aapt resource value: 0x7f06008e
			public const int PalletMove_lblPalletNumber_Header = 2131099790;
			
			// aapt resource value: 0x7f06008f
			public const int PalletMove_lblPalletNumber_Title = 2131099791;
			
			// aapt resource value: 0x7f060090
			public const int PalletMove_lblProductCode = 2131099792;
			
			// aapt resource value: 0x7f060091
			public const int PalletMove_lblProductCode_Title = 2131099793;
			
			// aapt resource value: 0x7f060092
			public const int PalletMove_lblProductName = 2131099794;
			
			// aapt resource value: 0x7f060093
			public const int PalletMove_lblProductName_Title = 2131099795;
			
			// aapt resource value: 0x7f060094
			public const int PalletMove_lblSupplier = 2131099796;
			
			// aapt resource value: 0x7f060095
			public const int PalletMove_lblSupplier_Title = 2131099797;
			
			// aapt resource value: 0x7f060096
			public const int PalletMove_spnLocationProductionLines = 2131099798;
			
			// aapt resource value: 0x7f060097
			public const int PalletMove_spnLocationStores = 2131099799;
			
			// aapt resource value: 0x7f060098
			public const int PalletMove_txtPalletNumber = 2131099800;
			
			// aapt resource value: 0x7f060099
			public const int PalletSplit_btnSearch = 2131099801;
			
			// aapt resource value: 0x7f06009a
			public const int PalletSplit_btnSplitPallet = 2131099802;
			
			// aapt resource value: 0x7f06009b
			public const int PalletSplit_lblCurrentQuantity = 2131099803;
			
			// aapt resource value: 0x7f06009c
			public const int PalletSplit_lblCurrentQuantity_Title = 2131099804;
			
			// aapt resource value: 0x7f06009d
			public const int PalletSplit_lblLocation = 2131099805;
			
			// aapt resource value: 0x7f06009e
			public const int PalletSplit_lblLocation_Title = 2131099806;
			
			// aapt resource value: 0x7f06009f
			public const int PalletSplit_lblNewLocation_Title = 2131099807;
			
			// aapt resource value: 0x7f0600a0
			public const int PalletSplit_lblPalletNumber = 2131099808;
			
			// aapt resource value: 0x7f0600a1
			public const int PalletSplit_lblPalletNumber_Header = 2131099809;
			
			// aapt resource value: 0x7f0600a2
			public const int PalletSplit_lblPalletNumber_Title = 2131099810;
			
			// aapt resource value: 0x7f0600a3
			public const int PalletSplit_lblProductCode = 2131099811;
			
			// aapt resource value: 0x7f0600a4
			public const int PalletSplit_lblProductCode_Title = 2131099812;
			
			// aapt resource value: 0x7f0600a5
			public const int PalletSplit_lblProductName = 2131099813;
			
			// aapt resource value: 0x7f0600a6
			public const int PalletSplit_lblProductName_Title = 2131099814;
			
			// aapt resource value: 0x7f0600a7
			public const int PalletSplit_lblSupplier = 2131099815;
			
			// aapt resource value: 0x7f0600a8
			public const int PalletSplit_lblSupplier_Title = 2131099816;
			
			// aapt resource value: 0x7f0600a9
			public const int PalletSplit_numQuantity = 2131099817;
			
			// aapt resource value: 0x7f0600aa
			public const int PalletSplit_txtPalletNumber = 2131099818;
			
			// aapt resource value: 0x7f0600ab
			public const int ProgressDialog_ProgressBar = 2131099819;
			
			// aapt resource value: 0x7f0600cf
			public const int right_icon = 2131099855;
			
			// aapt resource value: 0x7f0600d0
			public const int right_side = 2131099856;
			
			// aapt resource value: 0x7f0600d1
			public const int status_bar_latest_event_content = 2131099857;
			
			// aapt resource value: 0x7f0600ac
			public const int SupervisorOverride_btnCancel = 2131099820;
			
			// aapt resource value: 0x7f0600ad
			public const int SupervisorOverride_btnSubmit = 2131099821;
			
			// aapt resource value: 0x7f0600ae
			public const int SupervisorOverride_lblPassword = 2131099822;
			
			// aapt resource value: 0x7f0600af
			public const int SupervisorOverride_lblReason = 2131099823;
			
			// aapt resource value: 0x7f0600b0
			public const int SupervisorOverride_lblUsername = 2131099824;
			
			// aapt resource value: 0x7f0600b1
			public const int SupervisorOverride_txtPassword = 2131099825;
			
			// aapt resource value: 0x7f0600b2
			public const int SupervisorOverride_txtReason = 2131099826;
			
			// aapt resource value: 0x7f0600b3
			public const int SupervisorOverride_txtUsername = 2131099827;
			
			// aapt resource value: 0x7f0600d2
			public const int tag_transition_group = 2131099858;
			
			// aapt resource value: 0x7f0600d3
			public const int text = 2131099859;
			
			// aapt resource value: 0x7f0600d4
			public const int text2 = 2131099860;
			
			// aapt resource value: 0x7f0600d5
			public const int time = 2131099861;
			
			// aapt resource value: 0x7f0600d6
			public const int title = 2131099862;
			
			// aapt resource value: 0x7f0600b4
			public const int YesNoDialog_btnNo = 2131099828;
			
			// aapt resource value: 0x7f0600b5
			public const int YesNoDialog_btnYes = 2131099829;
			
			// aapt resource value: 0x7f0600b6
			public const int YesNoDialog_lblContent = 2131099830;
			
			// aapt resource value: 0x7f0600b7
			public const int YesNoDialog_lblTitle = 2131099831;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Integer
		{
			
			// aapt resource value: 0x7f070000
			public const int cancel_button_image_alpha = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int status_bar_notification_info_maxnum = 2131165185;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f080000
			public const int APIAddressRequest = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int BarcodeScanner = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int ConsignmentLines = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int ConsignmentList = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int ConsignmentPallet = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int ConsignmentPalletAllocation = 2131230725;
			
			// aapt resource value: 0x7f080006
			public const int ControlLayoutTest = 2131230726;
			
			// aapt resource value: 0x7f080007
			public const int DespatchLines = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int DespatchList = 2131230728;
			
			// aapt resource value: 0x7f080009
			public const int DespatchPallet = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int Main = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int MainMenu = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int notification_action = 2131230732;
			
			// aapt resource value: 0x7f08000d
			public const int notification_action_tombstone = 2131230733;
			
			// aapt resource value: 0x7f08000e
			public const int notification_media_action = 2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int notification_media_cancel_action = 2131230735;
			
			// aapt resource value: 0x7f080010
			public const int notification_template_big_media = 2131230736;
			
			// aapt resource value: 0x7f080011
			public const int notification_template_big_media_custom = 2131230737;
			
			// aapt resource value: 0x7f080012
			public const int notification_template_big_media_narrow = 2131230738;
			
			// aapt resource value: 0x7f080013
			public const int notification_template_big_media_narrow_custom = 2131230739;
			
			// aapt resource value: 0x7f080014
			public const int notification_template_custom_big = 2131230740;
			
			// aapt resource value: 0x7f080015
			public const int notification_template_icon_group = 2131230741;
			
			// aapt resource value: 0x7f080016
			public const int notification_template_lines_media = 2131230742;
			
			// aapt resource value: 0x7f080017
			public const int notification_template_media = 2131230743;
			
			// aapt resource value: 0x7f080018
			public const int notification_template_media_custom = 2131230744;
			
			// aapt resource value: 0x7f080019
			public const int notification_template_part_chronometer = 2131230745;
			
			// aapt resource value: 0x7f08001a
			public const int notification_template_part_time = 2131230746;
			
			// aapt resource value: 0x7f08001b
			public const int PalletDetails = 2131230747;
			
			// aapt resource value: 0x7f08001c
			public const int PalletMove = 2131230748;
			
			// aapt resource value: 0x7f08001d
			public const int PalletsBookIn = 2131230749;
			
			// aapt resource value: 0x7f08001e
			public const int PalletSplit = 2131230750;
			
			// aapt resource value: 0x7f08001f
			public const int ProgressDialog = 2131230751;
			
			// aapt resource value: 0x7f080020
			public const int SupervisorOverride = 2131230752;
			
			// aapt resource value: 0x7f080021
			public const int YesNoDialog = 2131230753;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f090001
			public const int AccessCode = 2131296257;
			
			// aapt resource value: 0x7f090002
			public const int AccessCodesRequired = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int ActualQuantity = 2131296259;
			
			// aapt resource value: 0x7f090004
			public const int ActualQuantityMustBeNumeric = 2131296260;
			
			// aapt resource value: 0x7f090005
			public const int ActualQuantityTooGreat = 2131296261;
			
			// aapt resource value: 0x7f090006
			public const int Allocate = 2131296262;
			
			// aapt resource value: 0x7f090007
			public const int AllocatedDoesNotMatchRecieved = 2131296263;
			
			// aapt resource value: 0x7f090008
			public const int AllocatedTotal = 2131296264;
			
			// aapt resource value: 0x7f090009
			public const int Any = 2131296265;
			
			// aapt resource value: 0x7f090000
			public const int APIAddressNotFound = 2131296256;
			
			// aapt resource value: 0x7f09000a
			public const int ApplicationName = 2131296266;
			
			// aapt resource value: 0x7f09000b
			public const int BarcodeScan = 2131296267;
			
			// aapt resource value: 0x7f09000c
			public const int Barcode_CameraNotFound = 2131296268;
			
			// aapt resource value: 0x7f09000d
			public const int Barcode_DetectorUnavailable = 2131296269;
			
			// aapt resource value: 0x7f090010
			public const int BookedIn = 2131296272;
			
			// aapt resource value: 0x7f09000e
			public const int BookIn = 2131296270;
			
			// aapt resource value: 0x7f09000f
			public const int BookInByPalletOrConsignment = 2131296271;
			
			// aapt resource value: 0x7f090011
			public const int BothCodesRequired = 2131296273;
			
			// aapt resource value: 0x7f090012
			public const int Cancel = 2131296274;
			
			// aapt resource value: 0x7f090013
			public const int ColdStore = 2131296275;
			
			// aapt resource value: 0x7f090014
			public const int Complete = 2131296276;
			
			// aapt resource value: 0x7f090015
			public const int Consignment = 2131296277;
			
			// aapt resource value: 0x7f090016
			public const int ConsignmentLines_NoOpenConsginmentLines = 2131296278;
			
			// aapt resource value: 0x7f090017
			public const int Consignment_NoOpenConsginments = 2131296279;
			
			// aapt resource value: 0x7f090018
			public const int CreatedDate = 2131296280;
			
			// aapt resource value: 0x7f090019
			public const int CurrentQuantity = 2131296281;
			
			// aapt resource value: 0x7f09001a
			public const int CustomerCode = 2131296282;
			
			// aapt resource value: 0x7f09001b
			public const int DateFormat_Long = 2131296283;
			
			// aapt resource value: 0x7f09001c
			public const int DateFormat_Medium = 2131296284;
			
			// aapt resource value: 0x7f09001d
			public const int DateFormat_Short = 2131296285;
			
			// aapt resource value: 0x7f09001e
			public const int DeliveryNote = 2131296286;
			
			// aapt resource value: 0x7f09001f
			public const int DeliveryVehicleCleanAndHygenic = 2131296287;
			
			// aapt resource value: 0x7f090020
			public const int DepotDate = 2131296288;
			
			// aapt resource value: 0x7f090021
			public const int Depot_Date_Header = 2131296289;
			
			// aapt resource value: 0x7f090022
			public const int Despatch_IncorrectProduct = 2131296290;
			
			// aapt resource value: 0x7f090024
			public const int Despatch_NoOpenDespatches = 2131296292;
			
			// aapt resource value: 0x7f090023
			public const int Despatch_NoOpenDespatchLines = 2131296291;
			
			// aapt resource value: 0x7f090025
			public const int Despatch_PalletLoaded = 2131296293;
			
			// aapt resource value: 0x7f090026
			public const int Error = 2131296294;
			
			// aapt resource value: 0x7f090027
			public const int Expected = 2131296295;
			
			// aapt resource value: 0x7f090028
			public const int General_NoReocrds_Title = 2131296296;
			
			// aapt resource value: 0x7f090029
			public const int Generic_FieldNotNumeric = 2131296297;
			
			// aapt resource value: 0x7f09002a
			public const int GoogleAuthenticationFailed = 2131296298;
			
			// aapt resource value: 0x7f09002b
			public const int HarvestDate = 2131296299;
			
			// aapt resource value: 0x7f09002c
			public const int HarvestDateInvalid = 2131296300;
			
			// aapt resource value: 0x7f09002d
			public const int Hello = 2131296301;
			
			// aapt resource value: 0x7f09002e
			public const int Invalid = 2131296302;
			
			// aapt resource value: 0x7f09002f
			public const int InvalidCredentials = 2131296303;
			
			// aapt resource value: 0x7f090030
			public const int InvalidCredentialsTitle = 2131296304;
			
			// aapt resource value: 0x7f090031
			public const int InvalidLogon = 2131296305;
			
			// aapt resource value: 0x7f090032
			public const int InvalidPalletNumber = 2131296306;
			
			// aapt resource value: 0x7f090033
			public const int LoadPallet = 2131296307;
			
			// aapt resource value: 0x7f090034
			public const int Loading = 2131296308;
			
			// aapt resource value: 0x7f090035
			public const int Location = 2131296309;
			
			// aapt resource value: 0x7f090036
			public const int LogIn = 2131296310;
			
			// aapt resource value: 0x7f090037
			public const int LoggingIn = 2131296311;
			
			// aapt resource value: 0x7f090038
			public const int LoginSuccessful = 2131296312;
			
			// aapt resource value: 0x7f090039
			public const int MaxDepotDate = 2131296313;
			
			// aapt resource value: 0x7f09003a
			public const int Menu_BookIn = 2131296314;
			
			// aapt resource value: 0x7f09003b
			public const int Menu_Despatch = 2131296315;
			
			// aapt resource value: 0x7f09003c
			public const int Menu_Intake = 2131296316;
			
			// aapt resource value: 0x7f09003d
			public const int Menu_LogOff = 2131296317;
			
			// aapt resource value: 0x7f09003e
			public const int Menu_MergePallet = 2131296318;
			
			// aapt resource value: 0x7f09003f
			public const int Menu_MovePallet = 2131296319;
			
			// aapt resource value: 0x7f090040
			public const int Menu_Packaging = 2131296320;
			
			// aapt resource value: 0x7f090041
			public const int Menu_PalletDetails = 2131296321;
			
			// aapt resource value: 0x7f090042
			public const int Menu_SplitPallet = 2131296322;
			
			// aapt resource value: 0x7f090043
			public const int MinDepotDate = 2131296323;
			
			// aapt resource value: 0x7f090044
			public const int MorePalletsThanTrays = 2131296324;
			
			// aapt resource value: 0x7f090045
			public const int MovePallet = 2131296325;
			
			// aapt resource value: 0x7f090046
			public const int Moved = 2131296326;
			
			// aapt resource value: 0x7f090047
			public const int NewLocation = 2131296327;
			
			// aapt resource value: 0x7f090048
			public const int No = 2131296328;
			
			// aapt resource value: 0x7f090049
			public const int NoLocation = 2131296329;
			
			// aapt resource value: 0x7f09004a
			public const int NumberOfPallets = 2131296330;
			
			// aapt resource value: 0x7f09004b
			public const int Ordered = 2131296331;
			
			// aapt resource value: 0x7f09004c
			public const int OriginalQuantity = 2131296332;
			
			// aapt resource value: 0x7f09004d
			public const int PackagingFreeFromContamination = 2131296333;
			
			// aapt resource value: 0x7f09004e
			public const int Pallet = 2131296334;
			
			// aapt resource value: 0x7f09004f
			public const int PalletActiveTempAlert = 2131296335;
			
			// aapt resource value: 0x7f090050
			public const int PalletDespatched = 2131296336;
			
			// aapt resource value: 0x7f090051
			public const int PalletMoved = 2131296337;
			
			// aapt resource value: 0x7f090052
			public const int PalletNumber = 2131296338;
			
			// aapt resource value: 0x7f090053
			public const int Pallet_BookedIn = 2131296339;
			
			// aapt resource value: 0x7f090054
			public const int Pallet_BookedInError = 2131296340;
			
			// aapt resource value: 0x7f090055
			public const int Pallet_Booked_In = 2131296341;
			
			// aapt resource value: 0x7f090056
			public const int Pallet_DepotDate_Expired = 2131296342;
			
			// aapt resource value: 0x7f090057
			public const int Pallet_DepotDate_Expired_Question = 2131296343;
			
			// aapt resource value: 0x7f090058
			public const int Pallet_DepotDate_OlderPallet = 2131296344;
			
			// aapt resource value: 0x7f090059
			public const int Pallet_Despatched = 2131296345;
			
			// aapt resource value: 0x7f09005a
			public const int Pallet_FailedQA = 2131296346;
			
			// aapt resource value: 0x7f09005b
			public const int Pallet_Moved = 2131296347;
			
			// aapt resource value: 0x7f09005c
			public const int Pallet_MovedColdStore = 2131296348;
			
			// aapt resource value: 0x7f09005d
			public const int Pallet_MovedNoLocation = 2131296349;
			
			// aapt resource value: 0x7f09005e
			public const int Pallet_MovedProductionLine = 2131296350;
			
			// aapt resource value: 0x7f09005f
			public const int Pallet_MovedToDespatch = 2131296351;
			
			// aapt resource value: 0x7f090060
			public const int Pallet_NotBookedIn = 2131296352;
			
			// aapt resource value: 0x7f090061
			public const int Pallet_NotFinishedGoods = 2131296353;
			
			// aapt resource value: 0x7f090062
			public const int Pallet_OffStock = 2131296354;
			
			// aapt resource value: 0x7f090063
			public const int Pallet_RemoveDespatch = 2131296355;
			
			// aapt resource value: 0x7f090064
			public const int Pallet_SplitComplete = 2131296356;
			
			// aapt resource value: 0x7f090065
			public const int Pallet_ToSmallToSplit = 2131296357;
			
			// aapt resource value: 0x7f090066
			public const int Pallet_TooLargeQuantity = 2131296358;
			
			// aapt resource value: 0x7f090067
			public const int Pallet_ZeroQuantityBookIn = 2131296359;
			
			// aapt resource value: 0x7f090068
			public const int Pallets = 2131296360;
			
			// aapt resource value: 0x7f090069
			public const int PalletsBookedIn = 2131296361;
			
			// aapt resource value: 0x7f09006a
			public const int PalletsIntactOnReciept = 2131296362;
			
			// aapt resource value: 0x7f09006b
			public const int ParentPallet = 2131296363;
			
			// aapt resource value: 0x7f09006c
			public const int Password = 2131296364;
			
			// aapt resource value: 0x7f09006d
			public const int Positive_Release_Failed = 2131296365;
			
			// aapt resource value: 0x7f09006e
			public const int Positive_Release_Not_Cleared = 2131296366;
			
			// aapt resource value: 0x7f09006f
			public const int Positive_Release_Wrong_Despatch = 2131296367;
			
			// aapt resource value: 0x7f090070
			public const int ProductCode = 2131296368;
			
			// aapt resource value: 0x7f090072
			public const int ProductionLine = 2131296370;
			
			// aapt resource value: 0x7f090073
			public const int ProductionOrder = 2131296371;
			
			// aapt resource value: 0x7f090071
			public const int ProductName = 2131296369;
			
			// aapt resource value: 0x7f090074
			public const int QAStatus = 2131296372;
			
			// aapt resource value: 0x7f090075
			public const int Quantity = 2131296373;
			
			// aapt resource value: 0x7f090076
			public const int QuantityToRecieve = 2131296374;
			
			// aapt resource value: 0x7f090077
			public const int QuantityToRemove = 2131296375;
			
			// aapt resource value: 0x7f090078
			public const int Reason = 2131296376;
			
			// aapt resource value: 0x7f090079
			public const int ReasonRequired = 2131296377;
			
			// aapt resource value: 0x7f09007a
			public const int Recieved = 2131296378;
			
			// aapt resource value: 0x7f09007b
			public const int Save = 2131296379;
			
			// aapt resource value: 0x7f09007c
			public const int Search = 2131296380;
			
			// aapt resource value: 0x7f09007d
			public const int SearchPallet = 2131296381;
			
			// aapt resource value: 0x7f09007e
			public const int SecondClass = 2131296382;
			
			// aapt resource value: 0x7f09007f
			public const int SelectLocationLines = 2131296383;
			
			// aapt resource value: 0x7f090080
			public const int SelectLocationStores = 2131296384;
			
			// aapt resource value: 0x7f090081
			public const int SplitPallet = 2131296385;
			
			// aapt resource value: 0x7f090082
			public const int Status = 2131296386;
			
			// aapt resource value: 0x7f090095
			public const int status_bar_notification_info_overflow = 2131296405;
			
			// aapt resource value: 0x7f090083
			public const int Submit = 2131296387;
			
			// aapt resource value: 0x7f090084
			public const int SupervisorOverride = 2131296388;
			
			// aapt resource value: 0x7f090085
			public const int Supplier = 2131296389;
			
			// aapt resource value: 0x7f090086
			public const int TempOverrideMessage = 2131296390;
			
			// aapt resource value: 0x7f090087
			public const int TempOverrideTopic = 2131296391;
			
			// aapt resource value: 0x7f090088
			public const int Title_Loading = 2131296392;
			
			// aapt resource value: 0x7f090089
			public const int Title_LoggingIn = 2131296393;
			
			// aapt resource value: 0x7f09008a
			public const int Title_ReasonRequired = 2131296394;
			
			// aapt resource value: 0x7f09008b
			public const int TrailerLocation = 2131296395;
			
			// aapt resource value: 0x7f09008d
			public const int Trays = 2131296397;
			
			// aapt resource value: 0x7f09008c
			public const int TrayTotal = 2131296396;
			
			// aapt resource value: 0x7f09008f
			public const int UnauthorisedUser = 2131296399;
			
			// aapt resource value: 0x7f090090
			public const int UnauthorisedUserTitle = 2131296400;
			
			// aapt resource value: 0x7f09008e
			public const int UnDespatched = 2131296398;
			
			// aapt resource value: 0x7f090091
			public const int UsedQuantity = 2131296401;
			
			// aapt resource value: 0x7f090092
			public const int Username = 2131296402;
			
			// aapt resource value: 0x7f090093
			public const int Warning = 2131296403;
			
			// aapt resource value: 0x7f090094
			public const int Yes = 2131296404;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f0a0000
			public const int Eldadex = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int Eldadex_Button = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int Eldadex_Button_Save = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int Eldadex_DatePicker = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int Eldadex_EditText = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int Eldadex_EditText_Numbers = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int Eldadex_ListView_Eldadex = 2131361798;
			
			// aapt resource value: 0x7f0a0007
			public const int Eldadex_NumberPicker = 2131361799;
			
			// aapt resource value: 0x7f0a0008
			public const int Eldadex_ProgressDialog_Spinner = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int Eldadex_Spinner = 2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int Eldadex_Text_Detail = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int Eldadex_Text_Detail_Large = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int Eldadex_Text_Detail_Small = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int Eldadex_Text_Header = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int Eldadex_Text_Header_Small = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int TextAppearance_Compat_Notification = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int TextAppearance_Compat_Notification_Info = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int TextAppearance_Compat_Notification_Info_Media = 2131361809;
			
			// aapt resource value: 0x7f0a0012
			public const int TextAppearance_Compat_Notification_Line2 = 2131361810;
			
			// aapt resource value: 0x7f0a0013
			public const int TextAppearance_Compat_Notification_Line2_Media = 2131361811;
			
			// aapt resource value: 0x7f0a0014
			public const int TextAppearance_Compat_Notification_Media = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int TextAppearance_Compat_Notification_Time = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int TextAppearance_Compat_Notification_Time_Media = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int TextAppearance_Compat_Notification_Title = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int TextAppearance_Compat_Notification_Title_Media = 2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int Widget_Compat_NotificationActionContainer = 2131361817;
			
			// aapt resource value: 0x7f0a001a
			public const int Widget_Compat_NotificationActionText = 2131361818;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public partial class Styleable
		{
			
			public static int[] FontFamily = new int[] {
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974};
			
			public static int[] FontFamilyFont = new int[] {
					16844082,
					16844083,
					16844095,
					2130771968,
					2130771975,
					2130771976};
			
			// aapt resource value: 0
			public const int FontFamilyFont_android_font = 0;
			
			// aapt resource value: 2
			public const int FontFamilyFont_android_fontStyle = 2;
			
			// aapt resource value: 1
			public const int FontFamilyFont_android_fontWeight = 1;
			
			// aapt resource value: 3
			public const int FontFamilyFont_font = 3;
			
			// aapt resource value: 4
			public const int FontFamilyFont_fontStyle = 4;
			
			// aapt resource value: 5
			public const int FontFamilyFont_fontWeight = 5;
			
			// aapt resource value: 0
			public const int FontFamily_fontProviderAuthority = 0;
			
			// aapt resource value: 1
			public const int FontFamily_fontProviderCerts = 1;
			
			// aapt resource value: 2
			public const int FontFamily_fontProviderFetchStrategy = 2;
			
			// aapt resource value: 3
			public const int FontFamily_fontProviderFetchTimeout = 3;
			
			// aapt resource value: 4
			public const int FontFamily_fontProviderPackage = 4;
			
			// aapt resource value: 5
			public const int FontFamily_fontProviderQuery = 5;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
