#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("NorraNix.Resource", IsApplication=true)]

namespace NorraNix
{
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
		}
		
		public class Array
		{
			
			// aapt resource value: 0x7f050003
			public const int cellc_array1 = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int cellc_array2 = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int cellc_array3 = 2131034117;
			
			// aapt resource value: 0x7f050002
			public const int languages_array = 2131034114;
			
			// aapt resource value: 0x7f050001
			public const int months_array = 2131034113;
			
			// aapt resource value: 0x7f050000
			public const int network_array = 2131034112;
			
			// aapt resource value: 0x7f050006
			public const int recipient_array = 2131034118;
			
			static Array()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array()
			{
			}
		}
		
		public class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Drawable
		{
			
			// aapt resource value: 0x7f02004a
			public const int account = 2130837578;
			
			// aapt resource value: 0x7f020000
			public const int ActiveMessageBG = 2130837504;
			
			// aapt resource value: 0x7f02004b
			public const int alerticon = 2130837579;
			
			// aapt resource value: 0x7f020001
			public const int aLogo = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int AlternateBG = 2130837506;
			
			// aapt resource value: 0x7f02004c
			public const int app_icon1 = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int arrowdwonflattestsmall = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int AwCust_Key = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int AwCust_Star0 = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int AwCust_Star1 = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int AwCust_Star2 = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int AwCust_Star3 = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int AwCust_Star4 = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int AwCust_Star5 = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int AwCust_Warning = 2130837589;
			
			// aapt resource value: 0x7f020003
			public const int back = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int background = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int Blue_5_Star = 2130837509;
			
			// aapt resource value: 0x7f020056
			public const int BtnCustom = 2130837590;
			
			// aapt resource value: 0x7f020006
			public const int BtnMenuBG = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int Buttons = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int Buttons2 = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int CellC = 2130837513;
			
			// aapt resource value: 0x7f020057
			public const int Cellc = 2130837591;
			
			// aapt resource value: 0x7f020090
			public const int cellc = 2130837648;
			
			// aapt resource value: 0x7f02000a
			public const int CellC_Big = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int CellC_Med = 2130837515;
			
			// aapt resource value: 0x7f020058
			public const int checkon = 2130837592;
			
			// aapt resource value: 0x7f02000c
			public const int ComposeMsg = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int error = 2130837517;
			
			// aapt resource value: 0x7f020059
			public const int erroroccured = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int fiveStar = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int fivestars = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int fourStar = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int fourstars = 2130837597;
			
			// aapt resource value: 0x7f02000e
			public const int Gold_0_Star = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int Gold_1_Star = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int Gold_2_Star = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int Gold_3_Star = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int Gold_4_Star = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int Gold_5_Star = 2130837523;
			
			// aapt resource value: 0x7f02005e
			public const int GreenButtonArrowIcon = 2130837598;
			
			// aapt resource value: 0x7f020014
			public const int Grey_5_Star = 2130837524;
			
			// aapt resource value: 0x7f02005f
			public const int HelpIcon = 2130837599;
			
			// aapt resource value: 0x7f020015
			public const int Icon = 2130837525;
			
			// aapt resource value: 0x7f020060
			public const int icon3 = 2130837600;
			
			// aapt resource value: 0x7f020016
			public const int Icon_About = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int Loader = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int login_background = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int logo3 = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int MenuBg = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int Message = 2130837531;
			
			// aapt resource value: 0x7f020061
			public const int message = 2130837601;
			
			// aapt resource value: 0x7f02001c
			public const int MessageBG = 2130837532;
			
			// aapt resource value: 0x7f020062
			public const int messagein = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int messageout = 2130837603;
			
			// aapt resource value: 0x7f02001d
			public const int MTN = 2130837533;
			
			// aapt resource value: 0x7f020091
			public const int mtn = 2130837649;
			
			// aapt resource value: 0x7f02001e
			public const int MTN_Big = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int MTN_Med = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int New_Msg = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int newMsgBG = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int O_CellC = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int O_MTN = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int O_Telkom = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int O_Virgin = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int O_Vodacom = 2130837542;
			
			// aapt resource value: 0x7f020064
			public const int Ok = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int oneStar = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int onestar = 2130837606;
			
			// aapt resource value: 0x7f020027
			public const int p3 = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int p4 = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int p5 = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int Page_1 = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int Page_10 = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int Page_11 = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int Page_12 = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int Page_13 = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int Page_14 = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int Page_15 = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int Page_2 = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int Page_3 = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int Page_4 = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int Page_5 = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int Page_6 = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int Page_7 = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int Page_8 = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int Page_9 = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int PersonIcon = 2130837561;
			
			// aapt resource value: 0x7f020067
			public const int quantitystar_0 = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int quantitystar_1 = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int quantitystar_2 = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int quantitystar_3 = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int quantitystar_4 = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int quantitystar_5 = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int questionmark = 2130837613;
			
			// aapt resource value: 0x7f02003a
			public const int RegLogo = 2130837562;
			
			// aapt resource value: 0x7f02006e
			public const int sf0 = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int sf1 = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int sf2 = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int sf3 = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int sf4 = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int sf5 = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int star = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int Star0 = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int star0 = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int Star1 = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int star1 = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int Star2 = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int star2 = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int Star3 = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int star3 = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int Star4 = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int star4 = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int Star5 = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int star5 = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int star_blank = 2130837633;
			
			// aapt resource value: 0x7f02003b
			public const int SubAccountsBG = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int SubAccountsIcon = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int SubAccountsIcon2 = 2130837565;
			
			// aapt resource value: 0x7f020082
			public const int submitbutton_layout = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int success = 2130837635;
			
			// aapt resource value: 0x7f02003e
			public const int SuccessIcon = 2130837566;
			
			// aapt resource value: 0x7f020084
			public const int table_cell_layout = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int tableBorder = 2130837637;
			
			// aapt resource value: 0x7f02003f
			public const int Telkom = 2130837567;
			
			// aapt resource value: 0x7f020092
			public const int telkom = 2130837650;
			
			// aapt resource value: 0x7f020040
			public const int Telkom_Big = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int Telkom_Med = 2130837569;
			
			// aapt resource value: 0x7f020086
			public const int threeStar = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int threestars = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int tick = 2130837640;
			
			// aapt resource value: 0x7f020042
			public const int Training_Guide = 2130837570;
			
			// aapt resource value: 0x7f020089
			public const int twoStar = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int twostars = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int TxtBGNewOrder = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int user = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int view_information_Grey_48 = 2130837645;
			
			// aapt resource value: 0x7f020043
			public const int Virgin = 2130837571;
			
			// aapt resource value: 0x7f020093
			public const int virgin = 2130837651;
			
			// aapt resource value: 0x7f020044
			public const int Virgin_Big = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int Virgin_Med = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int vodacom = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int Vodacom_Big = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int Vodacom_Med = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int WhiteButton = 2130837577;
			
			// aapt resource value: 0x7f02008e
			public const int zeroStar = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int zerostars = 2130837647;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public class Id
		{
			
			// aapt resource value: 0x7f070120
			public const int AboutActive = 2131165472;
			
			// aapt resource value: 0x7f070121
			public const int AboutCellphone = 2131165473;
			
			// aapt resource value: 0x7f070122
			public const int AboutName = 2131165474;
			
			// aapt resource value: 0x7f070123
			public const int AboutPop = 2131165475;
			
			// aapt resource value: 0x7f070124
			public const int AboutVersion = 2131165476;
			
			// aapt resource value: 0x7f070002
			public const int AccLayout = 2131165186;
			
			// aapt resource value: 0x7f070028
			public const int AnnouncementsList = 2131165224;
			
			// aapt resource value: 0x7f070006
			public const int TalratraLogo = 2131165190;
			
			// aapt resource value: 0x7f0700ae
			public const int BtnComposeMessage = 2131165358;
			
			// aapt resource value: 0x7f0700af
			public const int BtnNewMessage = 2131165359;
			
			// aapt resource value: 0x7f070125
			public const int CustomerCode = 2131165477;
			
			// aapt resource value: 0x7f0700c3
			public const int CustomerRatingBar = 2131165379;
			
			// aapt resource value: 0x7f070091
			public const int DailyStatsList = 2131165329;
			
			// aapt resource value: 0x7f0700a0
			public const int Delivery_Adrs_ConfirmationList = 2131165344;
			
			// aapt resource value: 0x7f0700a1
			public const int DetailedResultsList = 2131165345;
			
			// aapt resource value: 0x7f070013
			public const int Divider = 2131165203;
			
			// aapt resource value: 0x7f07000c
			public const int FirstDivider = 2131165196;
			
			// aapt resource value: 0x7f070126
			public const int FullName2 = 2131165478;
			
			// aapt resource value: 0x7f0700a9
			public const int LLBottom = 2131165353;
			
			// aapt resource value: 0x7f0700bb
			public const int LL_RAM = 2131165371;
			
			// aapt resource value: 0x7f070008
			public const int LayoutRating = 2131165192;
			
			// aapt resource value: 0x7f07003a
			public const int Layout_DailyStatsItems = 2131165242;
			
			// aapt resource value: 0x7f070081
			public const int Layout_Items = 2131165313;
			
			// aapt resource value: 0x7f07006c
			public const int Layout_MonthlyStatsItems = 2131165292;
			
			// aapt resource value: 0x7f070127
			public const int Layout_TopUp = 2131165479;
			
			// aapt resource value: 0x7f070128
			public const int Lbl_Confirm = 2131165480;
			
			// aapt resource value: 0x7f070129
			public const int Lbl_Confirm_TopUp = 2131165481;
			
			// aapt resource value: 0x7f07012a
			public const int LinkedAccountListView = 2131165482;
			
			// aapt resource value: 0x7f07012b
			public const int ListOfAccounts = 2131165483;
			
			// aapt resource value: 0x7f07012c
			public const int Menu_About = 2131165484;
			
			// aapt resource value: 0x7f07012d
			public const int Menu_Announce = 2131165485;
			
			// aapt resource value: 0x7f07012e
			public const int Menu_Conn_Code = 2131165486;
			
			// aapt resource value: 0x7f07012f
			public const int Menu_Customer_Msg = 2131165487;
			
			// aapt resource value: 0x7f070130
			public const int Menu_Daily_Stats = 2131165488;
			
			// aapt resource value: 0x7f070131
			public const int Menu_Det_Perf_Stats = 2131165489;
			
			// aapt resource value: 0x7f070132
			public const int Menu_Logout = 2131165490;
			
			// aapt resource value: 0x7f070133
			public const int Menu_My_Account = 2131165491;
			
			// aapt resource value: 0x7f070134
			public const int Menu_Order_Status = 2131165492;
			
			// aapt resource value: 0x7f070135
			public const int Menu_Perf_Stats = 2131165493;
			
			// aapt resource value: 0x7f070136
			public const int Menu_RAM_Tracking = 2131165494;
			
			// aapt resource value: 0x7f070137
			public const int Menu_SIM_Order = 2131165495;
			
			// aapt resource value: 0x7f070138
			public const int Menu_Top_Order = 2131165496;
			
			// aapt resource value: 0x7f070139
			public const int Menu_Training = 2131165497;
			
			// aapt resource value: 0x7f0700b0
			public const int MessageList = 2131165360;
			
			// aapt resource value: 0x7f0700ac
			public const int MessageResponseList = 2131165356;
			
			// aapt resource value: 0x7f07013a
			public const int Name = 2131165498;
			
			// aapt resource value: 0x7f070007
			public const int NewMsgIcon = 2131165191;
			
			// aapt resource value: 0x7f07013b
			public const int PackagesSpinnerTxtView = 2131165499;
			
			// aapt resource value: 0x7f0700c2
			public const int RAMTrackingList = 2131165378;
			
			// aapt resource value: 0x7f07000a
			public const int RatingText = 2131165194;
			
			// aapt resource value: 0x7f0700c0
			public const int ResultsList = 2131165376;
			
			// aapt resource value: 0x7f070068
			public const int RowActivatedHeading = 2131165288;
			
			// aapt resource value: 0x7f07004a
			public const int RowCatRatingHeading = 2131165258;
			
			// aapt resource value: 0x7f07005c
			public const int RowConnectedHeading = 2131165276;
			
			// aapt resource value: 0x7f070047
			public const int RowHeadings = 2131165255;
			
			// aapt resource value: 0x7f070060
			public const int RowPortedHeading = 2131165280;
			
			// aapt resource value: 0x7f070064
			public const int RowPortedRechargedHeading = 2131165284;
			
			// aapt resource value: 0x7f070054
			public const int RowRicaHeading = 2131165268;
			
			// aapt resource value: 0x7f070050
			public const int RowShippedHeading = 2131165264;
			
			// aapt resource value: 0x7f070058
			public const int RowSmartRicaHeading = 2131165272;
			
			// aapt resource value: 0x7f07004d
			public const int RowStatsHeadings = 2131165261;
			
			// aapt resource value: 0x7f0700bf
			public const int SecondDivider = 2131165375;
			
			// aapt resource value: 0x7f07000b
			public const int StarRating = 2131165195;
			
			// aapt resource value: 0x7f0700ba
			public const int StatusList = 2131165370;
			
			// aapt resource value: 0x7f07013c
			public const int SubAccontCode = 2131165500;
			
			// aapt resource value: 0x7f07013d
			public const int SubAccontName = 2131165501;
			
			// aapt resource value: 0x7f0700f5
			public const int SubAccountList = 2131165429;
			
			// aapt resource value: 0x7f070009
			public const int TopDivider = 2131165193;
			
			// aapt resource value: 0x7f0700f8
			public const int TopDivider3 = 2131165432;
			
			// aapt resource value: 0x7f0700f6
			public const int TopUpContainer = 2131165430;
			
			// aapt resource value: 0x7f07013e
			public const int TopUpStockTable = 2131165502;
			
			// aapt resource value: 0x7f07013f
			public const int TopupPaymentMethodTxtView = 2131165503;
			
			// aapt resource value: 0x7f070140
			public const int TxtTopUp = 2131165504;
			
			// aapt resource value: 0x7f070141
			public const int aboutMenu = 2131165505;
			
			// aapt resource value: 0x7f070142
			public const int aboutMenuItem = 2131165506;
			
			// aapt resource value: 0x7f070143
			public const int accountDetailsMenu = 2131165507;
			
			// aapt resource value: 0x7f070144
			public const int accountMenuItem = 2131165508;
			
			// aapt resource value: 0x7f070145
			public const int announcementMenu = 2131165509;
			
			// aapt resource value: 0x7f070146
			public const int announcementsMenuItem = 2131165510;
			
			// aapt resource value: 0x7f070026
			public const int btnAccountSave = 2131165222;
			
			// aapt resource value: 0x7f0700c7
			public const int btnBackLogin = 2131165383;
			
			// aapt resource value: 0x7f0700b2
			public const int btnCallCenterRequest = 2131165362;
			
			// aapt resource value: 0x7f0700f4
			public const int btnCaptureRegistration = 2131165428;
			
			// aapt resource value: 0x7f070030
			public const int btnChangePassword = 2131165232;
			
			// aapt resource value: 0x7f070147
			public const int btnConfirm = 2131165511;
			
			// aapt resource value: 0x7f070148
			public const int btnCreateAccount = 2131165512;
			
			// aapt resource value: 0x7f0700c6
			public const int btnCustomerRegister = 2131165382;
			
			// aapt resource value: 0x7f0700a7
			public const int btnForgotPassword = 2131165351;
			
			// aapt resource value: 0x7f0700a4
			public const int btnLogin = 2131165348;
			
			// aapt resource value: 0x7f070000
			public const int btnMenu = 2131165184;
			
			// aapt resource value: 0x7f070149
			public const int btnMessageNV = 2131165513;
			
			// aapt resource value: 0x7f07014a
			public const int btnMessageResponse = 2131165514;
			
			// aapt resource value: 0x7f0700b3
			public const int btnMessageUs = 2131165363;
			
			// aapt resource value: 0x7f07014b
			public const int btnMessages = 2131165515;
			
			// aapt resource value: 0x7f07014c
			public const int btnMsgResponse = 2131165516;
			
			// aapt resource value: 0x7f070010
			public const int btnOpenLink = 2131165200;
			
			// aapt resource value: 0x7f0700b4
			public const int btnOrderStatus = 2131165364;
			
			// aapt resource value: 0x7f07014d
			public const int btnOverviewAnnouncement = 2131165517;
			
			// aapt resource value: 0x7f0700be
			public const int btnRateOurService = 2131165374;
			
			// aapt resource value: 0x7f0700a5
			public const int btnRegister = 2131165349;
			
			// aapt resource value: 0x7f0700ca
			public const int btnRequestPassword = 2131165386;
			
			// aapt resource value: 0x7f07014e
			public const int btnSelectedAccount = 2131165518;
			
			// aapt resource value: 0x7f070033
			public const int btnSendMessage = 2131165235;
			
			// aapt resource value: 0x7f07014f
			public const int btnSendReq = 2131165519;
			
			// aapt resource value: 0x7f070150
			public const int btnSub = 2131165520;
			
			// aapt resource value: 0x7f0700d1
			public const int btnSubAccountIcon = 2131165393;
			
			// aapt resource value: 0x7f070001
			public const int btnSubAccountIconR = 2131165185;
			
			// aapt resource value: 0x7f070151
			public const int btnSubAccountsNV = 2131165521;
			
			// aapt resource value: 0x7f0700bd
			public const int btnTrackParcel = 2131165373;
			
			// aapt resource value: 0x7f070152
			public const int btnUpdateAccount = 2131165522;
			
			// aapt resource value: 0x7f070153
			public const int btnUpgrade = 2131165523;
			
			// aapt resource value: 0x7f070154
			public const int btnUsers = 2131165524;
			
			// aapt resource value: 0x7f070155
			public const int btnViewStatus = 2131165525;
			
			// aapt resource value: 0x7f070156
			public const int buttonSubmit = 2131165526;
			
			// aapt resource value: 0x7f0700a6
			public const int chckRememberMe = 2131165350;
			
			// aapt resource value: 0x7f070157
			public const int chkRemember = 2131165527;
			
			// aapt resource value: 0x7f070158
			public const int contactUsMenu = 2131165528;
			
			// aapt resource value: 0x7f070159
			public const int contactUsMenuItem = 2131165529;
			
			// aapt resource value: 0x7f07015a
			public const int detailedStatsMenuItem = 2131165530;
			
			// aapt resource value: 0x7f07015b
			public const int detailed_performance_stats = 2131165531;
			
			// aapt resource value: 0x7f07015c
			public const int dlglstSubAccounts = 2131165532;
			
			// aapt resource value: 0x7f07015d
			public const int entAddressNationality = 2131165533;
			
			// aapt resource value: 0x7f07015e
			public const int entIDTypeIdentifier = 2131165534;
			
			// aapt resource value: 0x7f07015f
			public const int entNetwork = 2131165535;
			
			// aapt resource value: 0x7f070160
			public const int entOwnerNationality = 2131165536;
			
			// aapt resource value: 0x7f070161
			public const int entSIM_ICCID = 2131165537;
			
			// aapt resource value: 0x7f070162
			public const int fcontName2ON1 = 2131165538;
			
			// aapt resource value: 0x7f070163
			public const int fcontNameIDon1 = 2131165539;
			
			// aapt resource value: 0x7f070164
			public const int fcontNameStarIDN1 = 2131165540;
			
			// aapt resource value: 0x7f070165
			public const int imageStars = 2131165541;
			
			// aapt resource value: 0x7f070166
			public const int imageView1 = 2131165542;
			
			// aapt resource value: 0x7f07000d
			public const int imgAboutIcon = 2131165197;
			
			// aapt resource value: 0x7f070167
			public const int imgAccounts = 2131165543;
			
			// aapt resource value: 0x7f07002a
			public const int imgLoginLog = 2131165226;
			
			// aapt resource value: 0x7f070168
			public const int imgMenu = 2131165544;
			
			// aapt resource value: 0x7f070169
			public const int imgMenubutton1 = 2131165545;
			
			// aapt resource value: 0x7f07016a
			public const int imgMessages = 2131165546;
			
			// aapt resource value: 0x7f07016b
			public const int imgMessages1 = 2131165547;
			
			// aapt resource value: 0x7f07016c
			public const int imgMsgBtn = 2131165548;
			
			// aapt resource value: 0x7f07007b
			public const int imgNetwork = 2131165307;
			
			// aapt resource value: 0x7f07016d
			public const int imgRating = 2131165549;
			
			// aapt resource value: 0x7f07016e
			public const int imgStarRating = 2131165550;
			
			// aapt resource value: 0x7f07016f
			public const int imgStars = 2131165551;
			
			// aapt resource value: 0x7f0700fc
			public const int imgTrainingGuide1 = 2131165436;
			
			// aapt resource value: 0x7f070105
			public const int imgTrainingGuide10 = 2131165445;
			
			// aapt resource value: 0x7f070106
			public const int imgTrainingGuide11 = 2131165446;
			
			// aapt resource value: 0x7f070107
			public const int imgTrainingGuide12 = 2131165447;
			
			// aapt resource value: 0x7f070108
			public const int imgTrainingGuide13 = 2131165448;
			
			// aapt resource value: 0x7f070109
			public const int imgTrainingGuide14 = 2131165449;
			
			// aapt resource value: 0x7f07010a
			public const int imgTrainingGuide15 = 2131165450;
			
			// aapt resource value: 0x7f0700fd
			public const int imgTrainingGuide2 = 2131165437;
			
			// aapt resource value: 0x7f0700fe
			public const int imgTrainingGuide3 = 2131165438;
			
			// aapt resource value: 0x7f0700ff
			public const int imgTrainingGuide4 = 2131165439;
			
			// aapt resource value: 0x7f070100
			public const int imgTrainingGuide5 = 2131165440;
			
			// aapt resource value: 0x7f070101
			public const int imgTrainingGuide6 = 2131165441;
			
			// aapt resource value: 0x7f070102
			public const int imgTrainingGuide7 = 2131165442;
			
			// aapt resource value: 0x7f070103
			public const int imgTrainingGuide8 = 2131165443;
			
			// aapt resource value: 0x7f070104
			public const int imgTrainingGuide9 = 2131165444;
			
			// aapt resource value: 0x7f070170
			public const int img_Star_Rating = 2131165552;
			
			// aapt resource value: 0x7f070171
			public const int imgbtnCotactGroup = 2131165553;
			
			// aapt resource value: 0x7f070172
			public const int imgbtnLinkedAccounts = 2131165554;
			
			// aapt resource value: 0x7f070173
			public const int imgbtnMenu = 2131165555;
			
			// aapt resource value: 0x7f070174
			public const int imgbtnShowMsgActivity = 2131165556;
			
			// aapt resource value: 0x7f070175
			public const int imgbtnShowPopupMenu = 2131165557;
			
			// aapt resource value: 0x7f070176
			public const int imgbtnSwitchAccount = 2131165558;
			
			// aapt resource value: 0x7f070177
			public const int incentiveStatsMenuItem = 2131165559;
			
			// aapt resource value: 0x7f07011e
			public const int itemAbout = 2131165470;
			
			// aapt resource value: 0x7f070119
			public const int itemAccount = 2131165465;
			
			// aapt resource value: 0x7f07011b
			public const int itemAnnouncements = 2131165467;
			
			// aapt resource value: 0x7f07011d
			public const int itemContactUs = 2131165469;
			
			// aapt resource value: 0x7f070114
			public const int itemDailyStats = 2131165460;
			
			// aapt resource value: 0x7f070113
			public const int itemDetailedResults = 2131165459;
			
			// aapt resource value: 0x7f07011f
			public const int itemLogout = 2131165471;
			
			// aapt resource value: 0x7f07011a
			public const int itemMessages = 2131165466;
			
			// aapt resource value: 0x7f070115
			public const int itemPlaceOrder = 2131165461;
			
			// aapt resource value: 0x7f070116
			public const int itemPlaceTopUpOrder = 2131165462;
			
			// aapt resource value: 0x7f070118
			public const int itemRAMTracking = 2131165464;
			
			// aapt resource value: 0x7f070117
			public const int itemRequestStatuses = 2131165463;
			
			// aapt resource value: 0x7f070112
			public const int itemResults = 2131165458;
			
			// aapt resource value: 0x7f07011c
			public const int itemTraining = 2131165468;
			
			// aapt resource value: 0x7f070178
			public const int lblCustomerName = 2131165560;
			
			// aapt resource value: 0x7f070179
			public const int lblCustomerNumber = 2131165561;
			
			// aapt resource value: 0x7f0700df
			public const int lblResultsConnected = 2131165407;
			
			// aapt resource value: 0x7f0700e2
			public const int lblResultsPorted = 2131165410;
			
			// aapt resource value: 0x7f0700e4
			public const int lblResultsPortedLastUpdated = 2131165412;
			
			// aapt resource value: 0x7f0700d7
			public const int lblResultsRica = 2131165399;
			
			// aapt resource value: 0x7f0700d9
			public const int lblResultsRicaLastUpdated = 2131165401;
			
			// aapt resource value: 0x7f0700d3
			public const int lblResultsShipped = 2131165395;
			
			// aapt resource value: 0x7f0700d5
			public const int lblResultsShippedLastUpdated = 2131165397;
			
			// aapt resource value: 0x7f0700db
			public const int lblResultsSmartRica = 2131165403;
			
			// aapt resource value: 0x7f0700dd
			public const int lblResultsSmartRicaLastUpdated = 2131165405;
			
			// aapt resource value: 0x7f07017a
			public const int lblUserName = 2131165562;
			
			// aapt resource value: 0x7f07017b
			public const int lbl_ContactPerson = 2131165563;
			
			// aapt resource value: 0x7f07017c
			public const int lbl_SalesReps = 2131165564;
			
			// aapt resource value: 0x7f07017d
			public const int lbl_WorkingAddress = 2131165565;
			
			// aapt resource value: 0x7f07017e
			public const int listSubAccountView = 2131165566;
			
			// aapt resource value: 0x7f07017f
			public const int listView2 = 2131165567;
			
			// aapt resource value: 0x7f070180
			public const int listViewAccount = 2131165568;
			
			// aapt resource value: 0x7f070181
			public const int listViewAnnouncements = 2131165569;
			
			// aapt resource value: 0x7f070182
			public const int listView_SubAccount = 2131165570;
			
			// aapt resource value: 0x7f070183
			public const int list_Sub_Account_Items = 2131165571;
			
			// aapt resource value: 0x7f0700b1
			public const int lnr_Layout = 2131165361;
			
			// aapt resource value: 0x7f070184
			public const int logoutMenu = 2131165572;
			
			// aapt resource value: 0x7f070185
			public const int logoutMenuItem = 2131165573;
			
			// aapt resource value: 0x7f070186
			public const int lstAdrs = 2131165574;
			
			// aapt resource value: 0x7f070187
			public const int lstResults = 2131165575;
			
			// aapt resource value: 0x7f070188
			public const int lstViewVerification = 2131165576;
			
			// aapt resource value: 0x7f070014
			public const int lytAccountsContainer = 2131165204;
			
			// aapt resource value: 0x7f070189
			public const int menu = 2131165577;
			
			// aapt resource value: 0x7f07018a
			public const int menu_About = 2131165578;
			
			// aapt resource value: 0x7f07018b
			public const int menu_Account = 2131165579;
			
			// aapt resource value: 0x7f07018c
			public const int menu_Announcements = 2131165580;
			
			// aapt resource value: 0x7f07018d
			public const int menu_ContactUs = 2131165581;
			
			// aapt resource value: 0x7f07018e
			public const int menu_ContactsUs = 2131165582;
			
			// aapt resource value: 0x7f07018f
			public const int menu_DailyStats = 2131165583;
			
			// aapt resource value: 0x7f070190
			public const int menu_DetailedPerformanceStats = 2131165584;
			
			// aapt resource value: 0x7f070191
			public const int menu_Detailed_Stats = 2131165585;
			
			// aapt resource value: 0x7f070192
			public const int menu_Logout = 2131165586;
			
			// aapt resource value: 0x7f070193
			public const int menu_Messages = 2131165587;
			
			// aapt resource value: 0x7f070194
			public const int menu_MsgResponse = 2131165588;
			
			// aapt resource value: 0x7f070195
			public const int menu_Order = 2131165589;
			
			// aapt resource value: 0x7f070196
			public const int menu_OrderStatus = 2131165590;
			
			// aapt resource value: 0x7f070197
			public const int menu_OrderStatuses = 2131165591;
			
			// aapt resource value: 0x7f070198
			public const int menu_PerformanceStatistics = 2131165592;
			
			// aapt resource value: 0x7f070199
			public const int menu_RAM_Tracking = 2131165593;
			
			// aapt resource value: 0x7f07019a
			public const int menu_Results = 2131165594;
			
			// aapt resource value: 0x7f07019b
			public const int menu_TopUpOrder = 2131165595;
			
			// aapt resource value: 0x7f07019c
			public const int menu_Tracking = 2131165596;
			
			// aapt resource value: 0x7f07019d
			public const int menu_Training = 2131165597;
			
			// aapt resource value: 0x7f07019e
			public const int menu_account = 2131165598;
			
			// aapt resource value: 0x7f07019f
			public const int menu_chat = 2131165599;
			
			// aapt resource value: 0x7f0701a0
			public const int menu_contactus = 2131165600;
			
			// aapt resource value: 0x7f0701a1
			public const int menu_dailystats = 2131165601;
			
			// aapt resource value: 0x7f0701a2
			public const int menu_item_About = 2131165602;
			
			// aapt resource value: 0x7f0701a3
			public const int menu_item_Account = 2131165603;
			
			// aapt resource value: 0x7f0701a4
			public const int menu_item_ContactUs = 2131165604;
			
			// aapt resource value: 0x7f0701a5
			public const int menu_item_DailyStats = 2131165605;
			
			// aapt resource value: 0x7f0701a6
			public const int menu_item_DetailedStats = 2131165606;
			
			// aapt resource value: 0x7f0701a7
			public const int menu_item_Logout = 2131165607;
			
			// aapt resource value: 0x7f0701a8
			public const int menu_item_Message = 2131165608;
			
			// aapt resource value: 0x7f0701a9
			public const int menu_item_MessageResponse = 2131165609;
			
			// aapt resource value: 0x7f0701aa
			public const int menu_item_Order = 2131165610;
			
			// aapt resource value: 0x7f0701ab
			public const int menu_item_PerformanceStats = 2131165611;
			
			// aapt resource value: 0x7f0701ac
			public const int menu_item_RAM_Audit = 2131165612;
			
			// aapt resource value: 0x7f0701ad
			public const int menu_item_Status = 2131165613;
			
			// aapt resource value: 0x7f0701ae
			public const int menu_item_TopUpStock = 2131165614;
			
			// aapt resource value: 0x7f0701af
			public const int menu_item_Training = 2131165615;
			
			// aapt resource value: 0x7f0701b0
			public const int menu_new_order = 2131165616;
			
			// aapt resource value: 0x7f0701b1
			public const int menu_orderstatus = 2131165617;
			
			// aapt resource value: 0x7f0701b2
			public const int menu_performance = 2131165618;
			
			// aapt resource value: 0x7f0701b3
			public const int menu_ram_tracking = 2131165619;
			
			// aapt resource value: 0x7f0701b4
			public const int menu_sign_out = 2131165620;
			
			// aapt resource value: 0x7f0701b5
			public const int menu_topup = 2131165621;
			
			// aapt resource value: 0x7f0701b6
			public const int menu_training_and_how_to = 2131165622;
			
			// aapt resource value: 0x7f0701b7
			public const int messageID = 2131165623;
			
			// aapt resource value: 0x7f0701b8
			public const int messageResponseMenu = 2131165624;
			
			// aapt resource value: 0x7f0701b9
			public const int messageResponseMenuItem = 2131165625;
			
			// aapt resource value: 0x7f0701ba
			public const int mi_OrderStock = 2131165626;
			
			// aapt resource value: 0x7f0701bb
			public const int mnuAbout = 2131165627;
			
			// aapt resource value: 0x7f0701bc
			public const int mnuAccount = 2131165628;
			
			// aapt resource value: 0x7f0701bd
			public const int mnuAnnouncements = 2131165629;
			
			// aapt resource value: 0x7f0701be
			public const int mnuContact_Us = 2131165630;
			
			// aapt resource value: 0x7f0701bf
			public const int mnuDailyStats = 2131165631;
			
			// aapt resource value: 0x7f0701c0
			public const int mnuLogout = 2131165632;
			
			// aapt resource value: 0x7f0701c1
			public const int mnuMessageResponse = 2131165633;
			
			// aapt resource value: 0x7f0701c2
			public const int mnuNewOrder = 2131165634;
			
			// aapt resource value: 0x7f0701c3
			public const int mnuOptions = 2131165635;
			
			// aapt resource value: 0x7f0701c4
			public const int mnuOrderHistory = 2131165636;
			
			// aapt resource value: 0x7f0701c5
			public const int mnuPerformanceResults = 2131165637;
			
			// aapt resource value: 0x7f0701c6
			public const int mnuPerformanceStats = 2131165638;
			
			// aapt resource value: 0x7f0701c7
			public const int mnuRAMTracking = 2131165639;
			
			// aapt resource value: 0x7f0701c8
			public const int mnuRewardsOrder = 2131165640;
			
			// aapt resource value: 0x7f0701c9
			public const int mnuSubAccounts = 2131165641;
			
			// aapt resource value: 0x7f0701ca
			public const int mnuTraining = 2131165642;
			
			// aapt resource value: 0x7f0701cb
			public const int nav_About = 2131165643;
			
			// aapt resource value: 0x7f0701cc
			public const int nav_Account = 2131165644;
			
			// aapt resource value: 0x7f0701cd
			public const int nav_Announcements = 2131165645;
			
			// aapt resource value: 0x7f0701ce
			public const int nav_Contact_Us = 2131165646;
			
			// aapt resource value: 0x7f0701cf
			public const int nav_Daily_Consolidated_Performance_Stats = 2131165647;
			
			// aapt resource value: 0x7f0701d0
			public const int nav_Detailed_Performance_Stats = 2131165648;
			
			// aapt resource value: 0x7f0701d1
			public const int nav_Logout = 2131165649;
			
			// aapt resource value: 0x7f0701d2
			public const int nav_Messages = 2131165650;
			
			// aapt resource value: 0x7f0701d3
			public const int nav_Order = 2131165651;
			
			// aapt resource value: 0x7f0701d4
			public const int nav_OrderStatuses = 2131165652;
			
			// aapt resource value: 0x7f0701d5
			public const int nav_Performance = 2131165653;
			
			// aapt resource value: 0x7f0701d6
			public const int nav_RAM_Tracking = 2131165654;
			
			// aapt resource value: 0x7f0701d7
			public const int nav_TopUps = 2131165655;
			
			// aapt resource value: 0x7f0701d8
			public const int nav_Training = 2131165656;
			
			// aapt resource value: 0x7f0701d9
			public const int orderCapturedMenuItem = 2131165657;
			
			// aapt resource value: 0x7f0701da
			public const int orderStatusMenu = 2131165658;
			
			// aapt resource value: 0x7f0701db
			public const int orderStatusMenuItem = 2131165659;
			
			// aapt resource value: 0x7f0701dc
			public const int orderTopUptMenuItem = 2131165660;
			
			// aapt resource value: 0x7f0701dd
			public const int performanceResultsMenuItem = 2131165661;
			
			// aapt resource value: 0x7f0701de
			public const int placeOrderMenu = 2131165662;
			
			// aapt resource value: 0x7f070029
			public const int progress = 2131165225;
			
			// aapt resource value: 0x7f0701df
			public const int ramList = 2131165663;
			
			// aapt resource value: 0x7f0701e0
			public const int ramTracking = 2131165664;
			
			// aapt resource value: 0x7f0701e1
			public const int ram_tracking_MenuItem = 2131165665;
			
			// aapt resource value: 0x7f0701e2
			public const int ratingBar = 2131165666;
			
			// aapt resource value: 0x7f0701e3
			public const int relt_Layout = 2131165667;
			
			// aapt resource value: 0x7f0701e4
			public const int showPopup = 2131165668;
			
			// aapt resource value: 0x7f0701e5
			public const int spinnerItemText = 2131165669;
			
			// aapt resource value: 0x7f0701e6
			public const int spinnerItemText2 = 2131165670;
			
			// aapt resource value: 0x7f0700d2
			public const int spinnerNetwork = 2131165394;
			
			// aapt resource value: 0x7f0700f3
			public const int spnAddressNationality = 2131165427;
			
			// aapt resource value: 0x7f070025
			public const int spnDeliveryMethods = 2131165221;
			
			// aapt resource value: 0x7f0700eb
			public const int spnIDTypeIdentifier = 2131165419;
			
			// aapt resource value: 0x7f070024
			public const int spnLanguages = 2131165220;
			
			// aapt resource value: 0x7f0701e7
			public const int spnMessageType = 2131165671;
			
			// aapt resource value: 0x7f0701e8
			public const int spnMonthFilter = 2131165672;
			
			// aapt resource value: 0x7f070089
			public const int spnMonths = 2131165321;
			
			// aapt resource value: 0x7f07008a
			public const int spnNetwork = 2131165322;
			
			// aapt resource value: 0x7f0700ed
			public const int spnOwnerNationality = 2131165421;
			
			// aapt resource value: 0x7f0700f7
			public const int spnPackages = 2131165431;
			
			// aapt resource value: 0x7f070020
			public const int spnPaymentMethods = 2131165216;
			
			// aapt resource value: 0x7f07001c
			public const int spnProvinces = 2131165212;
			
			// aapt resource value: 0x7f070031
			public const int spnRecipient = 2131165233;
			
			// aapt resource value: 0x7f0700e6
			public const int spnSIMId = 2131165414;
			
			// aapt resource value: 0x7f0701e9
			public const int statisticsMenu = 2131165673;
			
			// aapt resource value: 0x7f0701ea
			public const int statisticsMenu1 = 2131165674;
			
			// aapt resource value: 0x7f0701eb
			public const int statisticsMenu2 = 2131165675;
			
			// aapt resource value: 0x7f0701ec
			public const int tableLayout1551321683361475 = 2131165676;
			
			// aapt resource value: 0x7f0701ed
			public const int tableRow13 = 2131165677;
			
			// aapt resource value: 0x7f0701ee
			public const int tableRow18 = 2131165678;
			
			// aapt resource value: 0x7f0701ef
			public const int tableRow21 = 2131165679;
			
			// aapt resource value: 0x7f0701f0
			public const int tableRow3 = 2131165680;
			
			// aapt resource value: 0x7f0701f1
			public const int tableRow6 = 2131165681;
			
			// aapt resource value: 0x7f070036
			public const int tblAnnouncements = 2131165238;
			
			// aapt resource value: 0x7f070094
			public const int tblMS_Row_Heading = 2131165332;
			
			// aapt resource value: 0x7f0701f2
			public const int tblMain = 2131165682;
			
			// aapt resource value: 0x7f070079
			public const int tblMessage = 2131165305;
			
			// aapt resource value: 0x7f070073
			public const int tblRAMRow_Status = 2131165299;
			
			// aapt resource value: 0x7f070093
			public const int tblRow2_Heading = 2131165331;
			
			// aapt resource value: 0x7f07003c
			public const int tblRowDailyStats_Items = 2131165244;
			
			// aapt resource value: 0x7f07008b
			public const int tblRowDaily_Heading = 2131165323;
			
			// aapt resource value: 0x7f07006e
			public const int tblRowMonthlyStats_Items = 2131165294;
			
			// aapt resource value: 0x7f070083
			public const int tblRow_Heading = 2131165315;
			
			// aapt resource value: 0x7f070084
			public const int tblRow_Items = 2131165316;
			
			// aapt resource value: 0x7f0700ad
			public const int tblRow_NewMessage = 2131165357;
			
			// aapt resource value: 0x7f070077
			public const int tblRow_RAMStatus_Desc = 2131165303;
			
			// aapt resource value: 0x7f0700cb
			public const int tblRow_Status = 2131165387;
			
			// aapt resource value: 0x7f0700cf
			public const int tblRow_Status_Desc = 2131165391;
			
			// aapt resource value: 0x7f0700b6
			public const int tbl_LastOrderDate = 2131165366;
			
			// aapt resource value: 0x7f07006d
			public const int tbl_MonthlyStatsItems = 2131165293;
			
			// aapt resource value: 0x7f07003b
			public const int tbl_OrderItems = 2131165243;
			
			// aapt resource value: 0x7f0700c1
			public const int tbl_RAM_Status = 2131165377;
			
			// aapt resource value: 0x7f0700b9
			public const int tbl_Request_Status = 2131165369;
			
			// aapt resource value: 0x7f070099
			public const int tbl_StatsExplanation = 2131165337;
			
			// aapt resource value: 0x7f070092
			public const int tbl_StatsSummariesItems = 2131165330;
			
			// aapt resource value: 0x7f0700f9
			public const int tbl_TopOrderItems = 2131165433;
			
			// aapt resource value: 0x7f070012
			public const int textNetwork = 2131165202;
			
			// aapt resource value: 0x7f07002b
			public const int textView1 = 2131165227;
			
			// aapt resource value: 0x7f0701f3
			public const int textView100 = 2131165683;
			
			// aapt resource value: 0x7f0701f4
			public const int textView100A = 2131165684;
			
			// aapt resource value: 0x7f0701f5
			public const int textView101 = 2131165685;
			
			// aapt resource value: 0x7f0701f6
			public const int textView102 = 2131165686;
			
			// aapt resource value: 0x7f0701f7
			public const int textView103 = 2131165687;
			
			// aapt resource value: 0x7f0701f8
			public const int textView104 = 2131165688;
			
			// aapt resource value: 0x7f0701f9
			public const int textView108 = 2131165689;
			
			// aapt resource value: 0x7f0701fa
			public const int textView109 = 2131165690;
			
			// aapt resource value: 0x7f0701fb
			public const int textView110 = 2131165691;
			
			// aapt resource value: 0x7f0701fc
			public const int textView112 = 2131165692;
			
			// aapt resource value: 0x7f0701fd
			public const int textView113 = 2131165693;
			
			// aapt resource value: 0x7f0701fe
			public const int textView114 = 2131165694;
			
			// aapt resource value: 0x7f0701ff
			public const int textView116 = 2131165695;
			
			// aapt resource value: 0x7f070200
			public const int textView117 = 2131165696;
			
			// aapt resource value: 0x7f070201
			public const int textView120 = 2131165697;
			
			// aapt resource value: 0x7f070202
			public const int textView121 = 2131165698;
			
			// aapt resource value: 0x7f070203
			public const int textView124 = 2131165699;
			
			// aapt resource value: 0x7f070204
			public const int textView125 = 2131165700;
			
			// aapt resource value: 0x7f070205
			public const int textView128 = 2131165701;
			
			// aapt resource value: 0x7f070206
			public const int textView129 = 2131165702;
			
			// aapt resource value: 0x7f070207
			public const int textView132 = 2131165703;
			
			// aapt resource value: 0x7f070208
			public const int textView133 = 2131165704;
			
			// aapt resource value: 0x7f070209
			public const int textView136 = 2131165705;
			
			// aapt resource value: 0x7f07020a
			public const int textView137 = 2131165706;
			
			// aapt resource value: 0x7f07020b
			public const int textView52 = 2131165707;
			
			// aapt resource value: 0x7f07020c
			public const int textView99 = 2131165708;
			
			// aapt resource value: 0x7f07020d
			public const int topBannerBackground = 2131165709;
			
			// aapt resource value: 0x7f07020e
			public const int topUpMenu = 2131165710;
			
			// aapt resource value: 0x7f07008e
			public const int trConnections_Heading = 2131165326;
			
			// aapt resource value: 0x7f07008c
			public const int trDaily_Heading = 2131165324;
			
			// aapt resource value: 0x7f07008d
			public const int trDate_Heading = 2131165325;
			
			// aapt resource value: 0x7f070096
			public const int trMS_Connections_Heading = 2131165334;
			
			// aapt resource value: 0x7f070095
			public const int trMS_Date_Heading = 2131165333;
			
			// aapt resource value: 0x7f070097
			public const int trMS_Ports_Heading = 2131165335;
			
			// aapt resource value: 0x7f070098
			public const int trMS_RechargedConnections_Heading = 2131165336;
			
			// aapt resource value: 0x7f07008f
			public const int trPorts_Heading = 2131165327;
			
			// aapt resource value: 0x7f070090
			public const int trRechargedConnections_Heading = 2131165328;
			
			// aapt resource value: 0x7f07020f
			public const int trainingMenu = 2131165711;
			
			// aapt resource value: 0x7f070210
			public const int trainingMenuItem = 2131165712;
			
			// aapt resource value: 0x7f07002c
			public const int tvCellNumber = 2131165228;
			
			// aapt resource value: 0x7f07002e
			public const int tvCustomerCode = 2131165230;
			
			// aapt resource value: 0x7f070022
			public const int txtAccountAccountStatus = 2131165218;
			
			// aapt resource value: 0x7f070018
			public const int txtAccountAddress1 = 2131165208;
			
			// aapt resource value: 0x7f070019
			public const int txtAccountAddress2 = 2131165209;
			
			// aapt resource value: 0x7f07001a
			public const int txtAccountArea = 2131165210;
			
			// aapt resource value: 0x7f070021
			public const int txtAccountTalratraCode = 2131165217;
			
			// aapt resource value: 0x7f070016
			public const int txtAccountCellNumber = 2131165206;
			
			// aapt resource value: 0x7f07001b
			public const int txtAccountCity = 2131165211;
			
			// aapt resource value: 0x7f070015
			public const int txtAccountCustomerName = 2131165205;
			
			// aapt resource value: 0x7f07001f
			public const int txtAccountEmail = 2131165215;
			
			// aapt resource value: 0x7f070023
			public const int txtAccountIDNumber = 2131165219;
			
			// aapt resource value: 0x7f07001d
			public const int txtAccountPostalCode = 2131165213;
			
			// aapt resource value: 0x7f070069
			public const int txtActivatedHeading = 2131165289;
			
			// aapt resource value: 0x7f07006b
			public const int txtActivatedUpdated = 2131165291;
			
			// aapt resource value: 0x7f07006a
			public const int txtActivatedValue = 2131165290;
			
			// aapt resource value: 0x7f070041
			public const int txtAddress1 = 2131165249;
			
			// aapt resource value: 0x7f070042
			public const int txtAddress2 = 2131165250;
			
			// aapt resource value: 0x7f0700f0
			public const int txtAddressLine1 = 2131165424;
			
			// aapt resource value: 0x7f0700f1
			public const int txtAddressLine2 = 2131165425;
			
			// aapt resource value: 0x7f0700f2
			public const int txtAddressLine3 = 2131165426;
			
			// aapt resource value: 0x7f070017
			public const int txtAlternateNumber = 2131165207;
			
			// aapt resource value: 0x7f070043
			public const int txtArea = 2131165251;
			
			// aapt resource value: 0x7f070211
			public const int txtCellNr = 2131165713;
			
			// aapt resource value: 0x7f0700c8
			public const int txtCellNumber = 2131165384;
			
			// aapt resource value: 0x7f070212
			public const int txtCell_New = 2131165714;
			
			// aapt resource value: 0x7f070044
			public const int txtCity = 2131165252;
			
			// aapt resource value: 0x7f070213
			public const int txtComment = 2131165715;
			
			// aapt resource value: 0x7f070032
			public const int txtComposeMessage = 2131165234;
			
			// aapt resource value: 0x7f070214
			public const int txtConfirmPassword = 2131165716;
			
			// aapt resource value: 0x7f07005d
			public const int txtConnectedHeading = 2131165277;
			
			// aapt resource value: 0x7f07005f
			public const int txtConnectedUpdated = 2131165279;
			
			// aapt resource value: 0x7f07005e
			public const int txtConnectedValue = 2131165278;
			
			// aapt resource value: 0x7f07009b
			public const int txtConnectionsDes = 2131165339;
			
			// aapt resource value: 0x7f07009a
			public const int txtConnectionsHeading = 2131165338;
			
			// aapt resource value: 0x7f070215
			public const int txtContactName = 2131165717;
			
			// aapt resource value: 0x7f070216
			public const int txtCustCode = 2131165718;
			
			// aapt resource value: 0x7f0700c9
			public const int txtCustomerCode = 2131165385;
			
			// aapt resource value: 0x7f070217
			public const int txtCustomerCode2 = 2131165719;
			
			// aapt resource value: 0x7f070218
			public const int txtCustomerName = 2131165720;
			
			// aapt resource value: 0x7f070219
			public const int txtCustomercode = 2131165721;
			
			// aapt resource value: 0x7f07003e
			public const int txtDailyStatsConnections = 2131165246;
			
			// aapt resource value: 0x7f07003d
			public const int txtDailyStatsDate = 2131165245;
			
			// aapt resource value: 0x7f07003f
			public const int txtDailyStatsPorts = 2131165247;
			
			// aapt resource value: 0x7f070040
			public const int txtDailyStatsRechargedConnections = 2131165248;
			
			// aapt resource value: 0x7f0700ce
			public const int txtDateAdded = 2131165390;
			
			// aapt resource value: 0x7f07004f
			public const int txtDateHeading = 2131165263;
			
			// aapt resource value: 0x7f0700b7
			public const int txtDescroption = 2131165367;
			
			// aapt resource value: 0x7f07001e
			public const int txtGPSLocation = 2131165214;
			
			// aapt resource value: 0x7f07021a
			public const int txtHeaderCell = 2131165722;
			
			// aapt resource value: 0x7f07021b
			public const int txtHeaderCustomer = 2131165723;
			
			// aapt resource value: 0x7f07021c
			public const int txtHeaderCustomerCode = 2131165724;
			
			// aapt resource value: 0x7f070034
			public const int txtHeading = 2131165236;
			
			// aapt resource value: 0x7f0700ea
			public const int txtICCID = 2131165418;
			
			// aapt resource value: 0x7f07010b
			public const int txtIDTypeIds = 2131165451;
			
			// aapt resource value: 0x7f0700b8
			public const int txtLastOrderDate = 2131165368;
			
			// aapt resource value: 0x7f0700fb
			public const int txtLastOrderMessage = 2131165435;
			
			// aapt resource value: 0x7f07000f
			public const int txtLatestVersion = 2131165199;
			
			// aapt resource value: 0x7f0700a2
			public const int txtMainCellNumber = 2131165346;
			
			// aapt resource value: 0x7f0700a3
			public const int txtMainPassword = 2131165347;
			
			// aapt resource value: 0x7f070038
			public const int txtMessageDate = 2131165240;
			
			// aapt resource value: 0x7f07007a
			public const int txtMessageID = 2131165306;
			
			// aapt resource value: 0x7f070037
			public const int txtMessageSender = 2131165239;
			
			// aapt resource value: 0x7f070039
			public const int txtMessageText = 2131165241;
			
			// aapt resource value: 0x7f070070
			public const int txtMonthlyStatsConnections = 2131165296;
			
			// aapt resource value: 0x7f07006f
			public const int txtMonthlyStatsDate = 2131165295;
			
			// aapt resource value: 0x7f070071
			public const int txtMonthlyStatsPorts = 2131165297;
			
			// aapt resource value: 0x7f070072
			public const int txtMonthlyStatsRechargedConnections = 2131165298;
			
			// aapt resource value: 0x7f07010c
			public const int txtMonths = 2131165452;
			
			// aapt resource value: 0x7f07021d
			public const int txtMsgTypeTitle = 2131165725;
			
			// aapt resource value: 0x7f07021e
			public const int txtName = 2131165726;
			
			// aapt resource value: 0x7f070082
			public const int txtNetwork = 2131165314;
			
			// aapt resource value: 0x7f07010d
			public const int txtNetworks = 2131165453;
			
			// aapt resource value: 0x7f07021f
			public const int txtNoDatafound = 2131165727;
			
			// aapt resource value: 0x7f070220
			public const int txtNoRAMLogic = 2131165728;
			
			// aapt resource value: 0x7f070221
			public const int txtNoRecords = 2131165729;
			
			// aapt resource value: 0x7f070027
			public const int txtNoResults = 2131165223;
			
			// aapt resource value: 0x7f0700ab
			public const int txtNoResultsNewMsg = 2131165355;
			
			// aapt resource value: 0x7f0700fa
			public const int txtNoTopUpOrder = 2131165434;
			
			// aapt resource value: 0x7f0700b5
			public const int txtNote = 2131165365;
			
			// aapt resource value: 0x7f070222
			public const int txtOverviewCellNumber = 2131165730;
			
			// aapt resource value: 0x7f070223
			public const int txtOverviewName = 2131165731;
			
			// aapt resource value: 0x7f0700ee
			public const int txtOwnerFirstName = 2131165422;
			
			// aapt resource value: 0x7f0700ef
			public const int txtOwnerLastName = 2131165423;
			
			// aapt resource value: 0x7f07010e
			public const int txtOwnerNationality = 2131165454;
			
			// aapt resource value: 0x7f0700ec
			public const int txtPassportNo = 2131165420;
			
			// aapt resource value: 0x7f07002d
			public const int txtPassword = 2131165229;
			
			// aapt resource value: 0x7f070067
			public const int txtPortedANDRachargedUpdated = 2131165287;
			
			// aapt resource value: 0x7f070061
			public const int txtPortedHeading = 2131165281;
			
			// aapt resource value: 0x7f070065
			public const int txtPortedRechargedHeading = 2131165285;
			
			// aapt resource value: 0x7f070066
			public const int txtPortedRechargedValue = 2131165286;
			
			// aapt resource value: 0x7f070063
			public const int txtPortedUpdated = 2131165283;
			
			// aapt resource value: 0x7f070062
			public const int txtPortedValue = 2131165282;
			
			// aapt resource value: 0x7f07009d
			public const int txtPortsDes = 2131165341;
			
			// aapt resource value: 0x7f07009c
			public const int txtPortsHeading = 2131165340;
			
			// aapt resource value: 0x7f070046
			public const int txtPostalCode = 2131165254;
			
			// aapt resource value: 0x7f070045
			public const int txtProvince = 2131165253;
			
			// aapt resource value: 0x7f070087
			public const int txtQTY_Max = 2131165319;
			
			// aapt resource value: 0x7f07004e
			public const int txtQtyHeading = 2131165262;
			
			// aapt resource value: 0x7f070076
			public const int txtRAMDateAdded = 2131165302;
			
			// aapt resource value: 0x7f070074
			public const int txtRAMRequest = 2131165300;
			
			// aapt resource value: 0x7f070075
			public const int txtRAMStatus = 2131165301;
			
			// aapt resource value: 0x7f070078
			public const int txtRAMStatusDescription = 2131165304;
			
			// aapt resource value: 0x7f0700bc
			public const int txtRAMText = 2131165372;
			
			// aapt resource value: 0x7f07004c
			public const int txtRating = 2131165260;
			
			// aapt resource value: 0x7f0700c4
			public const int txtRatingComent = 2131165380;
			
			// aapt resource value: 0x7f070049
			public const int txtRatingHeading = 2131165257;
			
			// aapt resource value: 0x7f07002f
			public const int txtReTypePassword = 2131165231;
			
			// aapt resource value: 0x7f07009f
			public const int txtRechargedDes = 2131165343;
			
			// aapt resource value: 0x7f07009e
			public const int txtRechargedHeading = 2131165342;
			
			// aapt resource value: 0x7f0700a8
			public const int txtRecipientType = 2131165352;
			
			// aapt resource value: 0x7f0700c5
			public const int txtRegisterCellNumber = 2131165381;
			
			// aapt resource value: 0x7f0700cc
			public const int txtRequest = 2131165388;
			
			// aapt resource value: 0x7f0700aa
			public const int txtResponse = 2131165354;
			
			// aapt resource value: 0x7f0700e0
			public const int txtResultsConnected = 2131165408;
			
			// aapt resource value: 0x7f0700e1
			public const int txtResultsConnectedLastUpdated = 2131165409;
			
			// aapt resource value: 0x7f0700e3
			public const int txtResultsPorted = 2131165411;
			
			// aapt resource value: 0x7f0700e5
			public const int txtResultsPortedLastUpdated = 2131165413;
			
			// aapt resource value: 0x7f0700d8
			public const int txtResultsRica = 2131165400;
			
			// aapt resource value: 0x7f0700da
			public const int txtResultsRicaLastUpdated = 2131165402;
			
			// aapt resource value: 0x7f0700d4
			public const int txtResultsShipped = 2131165396;
			
			// aapt resource value: 0x7f0700d6
			public const int txtResultsShippedLastUpdated = 2131165398;
			
			// aapt resource value: 0x7f0700dc
			public const int txtResultsSmartRica = 2131165404;
			
			// aapt resource value: 0x7f0700de
			public const int txtResultsSmartRicaLastUpdated = 2131165406;
			
			// aapt resource value: 0x7f070055
			public const int txtRicaHeading = 2131165269;
			
			// aapt resource value: 0x7f070057
			public const int txtRicaUpdated = 2131165271;
			
			// aapt resource value: 0x7f070056
			public const int txtRicaValue = 2131165270;
			
			// aapt resource value: 0x7f0700e8
			public const int txtSIMCardNo = 2131165416;
			
			// aapt resource value: 0x7f070111
			public const int txtSIMIds = 2131165457;
			
			// aapt resource value: 0x7f0700e9
			public const int txtSIMReference = 2131165417;
			
			// aapt resource value: 0x7f070051
			public const int txtShippedHeading = 2131165265;
			
			// aapt resource value: 0x7f070053
			public const int txtShippedUpdated = 2131165267;
			
			// aapt resource value: 0x7f070052
			public const int txtShippedValue = 2131165266;
			
			// aapt resource value: 0x7f0700e7
			public const int txtSimCellNo = 2131165415;
			
			// aapt resource value: 0x7f070059
			public const int txtSmartRicaHeading = 2131165273;
			
			// aapt resource value: 0x7f07005b
			public const int txtSmartRicaUpdated = 2131165275;
			
			// aapt resource value: 0x7f07005a
			public const int txtSmartRicaValue = 2131165274;
			
			// aapt resource value: 0x7f070224
			public const int txtSpinnerText = 2131165732;
			
			// aapt resource value: 0x7f070086
			public const int txtStar = 2131165318;
			
			// aapt resource value: 0x7f0700cd
			public const int txtStatus = 2131165389;
			
			// aapt resource value: 0x7f0700d0
			public const int txtStatusDescription = 2131165392;
			
			// aapt resource value: 0x7f070085
			public const int txtStockCat = 2131165317;
			
			// aapt resource value: 0x7f07004b
			public const int txtStockCategory = 2131165259;
			
			// aapt resource value: 0x7f070048
			public const int txtStockCategoryHeading = 2131165256;
			
			// aapt resource value: 0x7f070080
			public const int txtSubCustomerCode = 2131165312;
			
			// aapt resource value: 0x7f07007f
			public const int txtSubCustomerName = 2131165311;
			
			// aapt resource value: 0x7f070011
			public const int txtTermsAndPrivacyPolicy = 2131165201;
			
			// aapt resource value: 0x7f070005
			public const int txtTopAccountCode = 2131165189;
			
			// aapt resource value: 0x7f070004
			public const int txtTopCellNumber = 2131165188;
			
			// aapt resource value: 0x7f070003
			public const int txtTopCustomerName = 2131165187;
			
			// aapt resource value: 0x7f07010f
			public const int txtTopUpPackages = 2131165455;
			
			// aapt resource value: 0x7f070110
			public const int txtTopUpPaymentMethod = 2131165456;
			
			// aapt resource value: 0x7f07007c
			public const int txtTypeHeading = 2131165308;
			
			// aapt resource value: 0x7f07007e
			public const int txtTypeUpdated = 2131165310;
			
			// aapt resource value: 0x7f07007d
			public const int txtTypeValue = 2131165309;
			
			// aapt resource value: 0x7f070088
			public const int txtUnreadMessages = 2131165320;
			
			// aapt resource value: 0x7f070225
			public const int txtUserName = 2131165733;
			
			// aapt resource value: 0x7f070226
			public const int txtUsername = 2131165734;
			
			// aapt resource value: 0x7f07000e
			public const int txtYourVersion = 2131165198;
			
			// aapt resource value: 0x7f070035
			public const int txt_main_number = 2131165237;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int About = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int Account = 2130903041;
			
			// aapt resource value: 0x7f03002b
			public const int AccountListView = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int ActAccount = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int ActCustomers_Popup = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int ActLinkedAccounts_Layout = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int ActSubAccounts = 2130903087;
			
			// aapt resource value: 0x7f030002
			public const int Announcements = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int ChangePassword = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int Compose_Message = 2130903044;
			
			// aapt resource value: 0x7f030030
			public const int ComposeMessage = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int ConfirmLocation = 2130903089;
			
			// aapt resource value: 0x7f030005
			public const int Contact_Us = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int Custom_Announcements = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int Custom_DailyStats = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int Custom_Delivery_Adrs_Confirmation = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int Custom_Detailed_Performance = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int Custom_MonthlySummaries = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int Custom_RAM = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int Custom_Response = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int Custom_Results = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int Custom_Sub_Accounts = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int Customer_Order = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int CustomMessages = 2130903056;
			
			// aapt resource value: 0x7f030032
			public const int CustomOrder = 2130903090;
			
			// aapt resource value: 0x7f030011
			public const int DailyStats = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int Delivery_Adrs_Confirmation = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int Detailed_Performance_Stats = 2130903059;
			
			// aapt resource value: 0x7f030033
			public const int detailedStats = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int Layout_Main_Menu = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int Layout_Spinner_Item = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int Layout_Spinner_Item_Transparent = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int LinkedAccountsPopup = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int ListDropDown = 2130903096;
			
			// aapt resource value: 0x7f030014
			public const int Main = 2130903060;
			
			// aapt resource value: 0x7f030039
			public const int MainActivity = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int messagefolder = 2130903098;
			
			// aapt resource value: 0x7f030015
			public const int MessageResponse = 2130903061;
			
			// aapt resource value: 0x7f03003b
			public const int messageresponse = 2130903099;
			
			// aapt resource value: 0x7f030016
			public const int Messages = 2130903062;
			
			// aapt resource value: 0x7f03003c
			public const int monthlyStats = 2130903100;
			
			// aapt resource value: 0x7f030017
			public const int Order = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int Order_Statuses = 2130903064;
			
			// aapt resource value: 0x7f03003d
			public const int ordersRow = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int PackagesSpinner_Layout = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int PaymentMethodsSpinnerLayout = 2130903103;
			
			// aapt resource value: 0x7f030019
			public const int PerformanceResults = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int RAM_Tracking = 2130903066;
			
			// aapt resource value: 0x7f030040
			public const int ram_tracking = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int ramTrackingItem = 2130903105;
			
			// aapt resource value: 0x7f03001b
			public const int RateOurService = 2130903067;
			
			// aapt resource value: 0x7f030042
			public const int RateOurServices = 2130903106;
			
			// aapt resource value: 0x7f03001c
			public const int Register = 2130903068;
			
			// aapt resource value: 0x7f030043
			public const int registration = 2130903107;
			
			// aapt resource value: 0x7f03001d
			public const int Request_Password = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int Request_Status = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int Results = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int SmartRICA = 2130903072;
			
			// aapt resource value: 0x7f030044
			public const int Spinner = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int SpinnerLayout = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int srnDetailedStats = 2130903110;
			
			// aapt resource value: 0x7f030021
			public const int Sub_Accounts = 2130903073;
			
			// aapt resource value: 0x7f030047
			public const int SubAccountEntry = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int SubAccountItemListDialog = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int SubAccounts_Header = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int support_simple_spinner_dropdown_item = 2130903114;
			
			// aapt resource value: 0x7f030022
			public const int TopUpOrder = 2130903074;
			
			// aapt resource value: 0x7f03004b
			public const int TopupPaymentMethod_Layout = 2130903115;
			
			// aapt resource value: 0x7f030023
			public const int TrainingGuide = 2130903075;
			
			// aapt resource value: 0x7f03004c
			public const int Verification = 2130903116;
			
			// aapt resource value: 0x7f030024
			public const int ViewIDTypeIdentifier = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int ViewMonths = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int ViewNetwork = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int ViewOwnerNationality = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int ViewPackages = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int ViewPaymentMethod = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int ViewSIMIds = 2130903082;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class Menu
		{
			
			// aapt resource value: 0x7f060002
			public const int GenericMenu = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int HomeMenu = 2131099651;
			
			// aapt resource value: 0x7f060000
			public const int main_menu = 2131099648;
			
			// aapt resource value: 0x7f060004
			public const int mainmenu = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int MainNavigationMenu = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int menu = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int navigation_menu = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int options_menu = 2131099656;
			
			// aapt resource value: 0x7f060001
			public const int Sub_Accounts_Menu = 2131099649;
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f040000
			public const int app_name = 2130968576;
			
			// aapt resource value: 0x7f040008
			public const int cellc_tab_text = 2130968584;
			
			// aapt resource value: 0x7f040002
			public const int createAccount = 2130968578;
			
			// aapt resource value: 0x7f040006
			public const int languages_prompt = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int main_telephone_number = 2130968583;
			
			// aapt resource value: 0x7f040005
			public const int months_prompt = 2130968581;
			
			// aapt resource value: 0x7f040004
			public const int network_prompt = 2130968580;
			
			// aapt resource value: 0x7f040001
			public const int openRegister = 2130968577;
			
			// aapt resource value: 0x7f040003
			public const int showPopup = 2130968579;
			
			// aapt resource value: 0x7f040009
			public const int vodacom_tab_text = 2130968585;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
