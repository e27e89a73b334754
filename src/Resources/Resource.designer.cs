// Resource ids of the app, kept by hand as a Xamarin project keeps its Resource.designer.cs.
[assembly: global::Android.Runtime.ResourceDesignerAttribute("lite.iscoutfmm2017.dalleno.Resource", IsApplication = true)]

namespace lite.iscoutfmm2017.dalleno
{
	public partial class Resource
	{
		public partial class Array
		{
			public const int RightDrawerHelp = 2131361792;
			public const int help_array = 2131361793;
		}

		public partial class Drawable
		{
			public const int lessicondocument = 2130837504;
			public const int lessiconfolder = 2130837505;
		}

		public partial class Id
		{
			public const int FilterMainList = 2131165184;
			public const int ViewHelp = 2131165185;
			public const int btnApplyFilter = 2131165186;
			public const int btnResetFilter = 2131165187;
			public const int btnUpgrade = 2131165188;
			public const int btnUpgrade2 = 2131165189;
			public const int btnUpgrade3 = 2131165190;
			public const int btnUpgrade4 = 2131165191;
			public const int drawer_layout = 2131165192;
			public const int drawer_left = 2131165193;
			public const int drawer_right = 2131165194;
			public const int fileListImageView = 2131165195;
			public const int fileListTextView = 2131165196;
			public const int file_list_fragment_place = 2131165197;
			public const int filtersSect = 2131165198;
			public const int inputName = 2131165199;
			public const int left_drawer = 2131165200;
			public const int lvPeople = 2131165201;
			public const int lvShortListPeople = 2131165202;
			public const int lvStaffPeople = 2131165203;
			public const int menu_app_info = 2131165204;
			public const int menu_gear = 2131165205;
			public const int right_drawer = 2131165206;
			public const int textViewAge = 2131165207;
			public const int textViewBadge = 2131165208;
			public const int textViewCA = 2131165209;
			public const int textViewClubName = 2131165210;
			public const int textViewClubRole = 2131165211;
			public const int textViewFullName = 2131165212;
			public const int textViewPA = 2131165213;
			public const int textViewShortValue = 2131165214;
			public const int textViewType = 2131165215;
			public const int toolbar = 2131165216;
			public const int toolbar_actionbar = 2131165217;
			public const int viewpager = 2131165218;
		}

		public partial class Layout
		{
			public const int activity_main = 2130903040;
			public const int file_list_view_row = 2130903041;
			public const int file_picker = 2130903042;
			public const int frag_about = 2130903043;
			public const int frag_player_list = 2130903044;
			public const int frag_short_list = 2130903045;
			public const int frag_staff_list = 2130903046;
			public const int friends_list_alert = 2130903047;
			public const int list_header_layout = 2130903048;
			public const int playerlistviewrow = 2130903049;
			public const int stafflistviewrow = 2130903050;
		}

		public partial class Menu
		{
			public const int Main = 2131427328;
			public const int menu_settings = 2131427329;
		}

		public partial class String
		{
			public const int OK = 2131099648;
			public const int ShortFootStatusBoth = 2131099649;
			public const int ShortFootStatusLeftFoot = 2131099650;
			public const int ShortFootStatusMostlyLeft = 2131099651;
			public const int ShortFootStatusMostlyRight = 2131099652;
			public const int ShortFootStatusRightFoot = 2131099653;
			public const int closeDrawer = 2131099654;
			public const int desc_help = 2131099655;
			public const int desc_system = 2131099656;
			public const int help = 2131099657;
			public const int items = 2131099658;
			public const int mLeftExitIscout = 2131099659;
			public const int mLeftFileLoad = 2131099660;
			public const int mLeftWebsite = 2131099661;
			public const int new_iscout_content = 2131099662;
			public const int new_iscout_title = 2131099663;
			public const int openDrawer = 2131099664;
			public const int options = 2131099665;
			public const int premium = 2131099666;
			public const int reload = 2131099667;
			public const int system = 2131099668;
			public const int titleClubsTab = 2131099669;
			public const int titleNonPlayersTab = 2131099670;
			public const int titlePlayersTab = 2131099671;
			public const int toastMessageMainPlayers = 2131099672;
			public const int update = 2131099673;
		}
	}
}
