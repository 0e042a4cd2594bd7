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
			
			// aapt resource value: 0x7f020000
			public const int ActiveMessageBG = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int aLogo = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int AlternateBG = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int back = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int background = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int Blue_5_Star = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int BtnMenuBG = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int Buttons = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int Buttons2 = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int CellC = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int CellC_Big = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int CellC_Med = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int ComposeMsg = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int error = 2130837517;
			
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
			
			// aapt resource value: 0x7f020014
			public const int Grey_5_Star = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int Icon = 2130837525;
			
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
			
			// aapt resource value: 0x7f02001c
			public const int MessageBG = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int MTN = 2130837533;
			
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
			
			// aapt resource value: 0x7f02003a
			public const int RegLogo = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int SubAccountsBG = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int SubAccountsIcon = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int SubAccountsIcon2 = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int SuccessIcon = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int Telkom = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int Telkom_Big = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int Telkom_Med = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int Training_Guide = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int Virgin = 2130837571;
			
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
			
			// aapt resource value: 0x7f0700b0
			public const int MessageList = 2131165360;
			
			// aapt resource value: 0x7f0700ac
			public const int MessageResponseList = 2131165356;
			
			// aapt resource value: 0x7f070007
			public const int NewMsgIcon = 2131165191;
			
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
			
			// aapt resource value: 0x7f0700f5
			public const int SubAccountList = 2131165429;
			
			// aapt resource value: 0x7f070009
			public const int TopDivider = 2131165193;
			
			// aapt resource value: 0x7f0700f8
			public const int TopDivider3 = 2131165432;
			
			// aapt resource value: 0x7f0700f6
			public const int TopUpContainer = 2131165430;
			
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
			
			// aapt resource value: 0x7f0700c6
			public const int btnCustomerRegister = 2131165382;
			
			// aapt resource value: 0x7f0700a7
			public const int btnForgotPassword = 2131165351;
			
			// aapt resource value: 0x7f0700a4
			public const int btnLogin = 2131165348;
			
			// aapt resource value: 0x7f070000
			public const int btnMenu = 2131165184;
			
			// aapt resource value: 0x7f0700b3
			public const int btnMessageUs = 2131165363;
			
			// aapt resource value: 0x7f070010
			public const int btnOpenLink = 2131165200;
			
			// aapt resource value: 0x7f0700b4
			public const int btnOrderStatus = 2131165364;
			
			// aapt resource value: 0x7f0700be
			public const int btnRateOurService = 2131165374;
			
			// aapt resource value: 0x7f0700a5
			public const int btnRegister = 2131165349;
			
			// aapt resource value: 0x7f0700ca
			public const int btnRequestPassword = 2131165386;
			
			// aapt resource value: 0x7f070033
			public const int btnSendMessage = 2131165235;
			
			// aapt resource value: 0x7f0700d1
			public const int btnSubAccountIcon = 2131165393;
			
			// aapt resource value: 0x7f070001
			public const int btnSubAccountIconR = 2131165185;
			
			// aapt resource value: 0x7f0700bd
			public const int btnTrackParcel = 2131165373;
			
			// aapt resource value: 0x7f0700a6
			public const int chckRememberMe = 2131165350;
			
			// aapt resource value: 0x7f07000d
			public const int imgAboutIcon = 2131165197;
			
			// aapt resource value: 0x7f07002a
			public const int imgLoginLog = 2131165226;
			
			// aapt resource value: 0x7f07007b
			public const int imgNetwork = 2131165307;
			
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
			
			// aapt resource value: 0x7f0700b1
			public const int lnr_Layout = 2131165361;
			
			// aapt resource value: 0x7f070014
			public const int lytAccountsContainer = 2131165204;
			
			// aapt resource value: 0x7f070029
			public const int progress = 2131165225;
			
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
			
			// aapt resource value: 0x7f070036
			public const int tblAnnouncements = 2131165238;
			
			// aapt resource value: 0x7f070094
			public const int tblMS_Row_Heading = 2131165332;
			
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
			
			// aapt resource value: 0x7f0700c8
			public const int txtCellNumber = 2131165384;
			
			// aapt resource value: 0x7f070044
			public const int txtCity = 2131165252;
			
			// aapt resource value: 0x7f070032
			public const int txtComposeMessage = 2131165234;
			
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
			
			// aapt resource value: 0x7f0700c9
			public const int txtCustomerCode = 2131165385;
			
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
			
			// aapt resource value: 0x7f070082
			public const int txtNetwork = 2131165314;
			
			// aapt resource value: 0x7f07010d
			public const int txtNetworks = 2131165453;
			
			// aapt resource value: 0x7f070027
			public const int txtNoResults = 2131165223;
			
			// aapt resource value: 0x7f0700ab
			public const int txtNoResultsNewMsg = 2131165355;
			
			// aapt resource value: 0x7f0700fa
			public const int txtNoTopUpOrder = 2131165434;
			
			// aapt resource value: 0x7f0700b5
			public const int txtNote = 2131165365;
			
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
			
			// aapt resource value: 0x7f030002
			public const int Announcements = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int ChangePassword = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int Compose_Message = 2130903044;
			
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
			
			// aapt resource value: 0x7f030011
			public const int DailyStats = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int Delivery_Adrs_Confirmation = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int Detailed_Performance_Stats = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int Main = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int MessageResponse = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int Messages = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int Order = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int Order_Statuses = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int PerformanceResults = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int RAM_Tracking = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int RateOurService = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int Register = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int Request_Password = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int Request_Status = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int Results = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int SmartRICA = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int Sub_Accounts = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int TopUpOrder = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int TrainingGuide = 2130903075;
			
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
			
			// aapt resource value: 0x7f060000
			public const int main_menu = 2131099648;
			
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
