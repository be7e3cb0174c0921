#pragma warning disable 1591

namespace OBRETOR.Droid {
    
    
    /// <summary>
    ///  AUTO-GENERATED CLASS -- DO NOT EDIT
    /// </summary>
    public partial class Resource {
        
        public partial class Id {
            
            // aapt resource value: 0x7f0f0060
            public const int ALT = 2131689568;
            
            // aapt resource value: 0x7f0f009c
            public const int BetweenTicks = 2131689628;
            
            // aapt resource value: 0x7f0f0097
            public const int Block = 2131689623;
            
            // aapt resource value: 0x7f0f00a6
            public const int Bottom = 2131689638;
            
            // aapt resource value: 0x7f0f0061
            public const int CTRL = 2131689569;
            
            // aapt resource value: 0x7f0f009f
            public const int Clip = 2131689631;
            
            // aapt resource value: 0x7f0f00a8
            public const int Cluster = 2131689640;
            
            // aapt resource value: 0x7f0f00ab
            public const int Date = 2131689643;
            
            // aapt resource value: 0x7f0f00ac
            public const int Day = 2131689644;
            
            // aapt resource value: 0x7f0f00ad
            public const int DayOfWeek = 2131689645;
            
            // aapt resource value: 0x7f0f00ae
            public const int DayOfYear = 2131689646;
            
            // aapt resource value: 0x7f0f0062
            public const int FUNCTION = 2131689570;
            
            // aapt resource value: 0x7f0f00a0
            public const int Hidden = 2131689632;
            
            // aapt resource value: 0x7f0f00af
            public const int Hour = 2131689647;
            
            // aapt resource value: 0x7f0f0098
            public const int Inline = 2131689624;
            
            // aapt resource value: 0x7f0f00a4
            public const int Left = 2131689636;
            
            // aapt resource value: 0x7f0f0063
            public const int META = 2131689571;
            
            // aapt resource value: 0x7f0f00b0
            public const int Millisecond = 2131689648;
            
            // aapt resource value: 0x7f0f00b1
            public const int Minute = 2131689649;
            
            // aapt resource value: 0x7f0f0094
            public const int Month = 2131689620;
            
            // aapt resource value: 0x7f0f00a2
            public const int Multiline = 2131689634;
            
            // aapt resource value: 0x7f0f0091
            public const int Multiple = 2131689617;
            
            // aapt resource value: 0x7f0f0099
            public const int None = 2131689625;
            
            // aapt resource value: 0x7f0f009d
            public const int OnTicks = 2131689629;
            
            // aapt resource value: 0x7f0f009e
            public const int OnTicksPadded = 2131689630;
            
            // aapt resource value: 0x7f0f00b2
            public const int Quarter = 2131689650;
            
            // aapt resource value: 0x7f0f0092
            public const int Range = 2131689618;
            
            // aapt resource value: 0x7f0f00a5
            public const int Right = 2131689637;
            
            // aapt resource value: 0x7f0f00a3
            public const int Rotate = 2131689635;
            
            // aapt resource value: 0x7f0f0064
            public const int SHIFT = 2131689572;
            
            // aapt resource value: 0x7f0f0065
            public const int SYM = 2131689573;
            
            // aapt resource value: 0x7f0f00b3
            public const int Second = 2131689651;
            
            // aapt resource value: 0x7f0f0093
            public const int Single = 2131689619;
            
            // aapt resource value: 0x7f0f00a9
            public const int Stack = 2131689641;
            
            // aapt resource value: 0x7f0f00aa
            public const int Stack100 = 2131689642;
            
            // aapt resource value: 0x7f0f00b4
            public const int TimeOfDay = 2131689652;
            
            // aapt resource value: 0x7f0f00a7
            public const int Top = 2131689639;
            
            // aapt resource value: 0x7f0f00a1
            public const int Visible = 2131689633;
            
            // aapt resource value: 0x7f0f0095
            public const int Week = 2131689621;
            
            // aapt resource value: 0x7f0f0096
            public const int Year = 2131689622;
            
            // aapt resource value: 0x7f0f01ac
            public const int accept_pin_text_view = 2131689900;
            
            // aapt resource value: 0x7f0f0169
            public const int action0 = 2131689833;
            
            // aapt resource value: 0x7f0f00da
            public const int action_bar = 2131689690;
            
            // aapt resource value: 0x7f0f0001
            public const int action_bar_activity_content = 2131689473;
            
            // aapt resource value: 0x7f0f00d9
            public const int action_bar_container = 2131689689;
            
            // aapt resource value: 0x7f0f00d5
            public const int action_bar_root = 2131689685;
            
            // aapt resource value: 0x7f0f0002
            public const int action_bar_spinner = 2131689474;
            
            // aapt resource value: 0x7f0f00b8
            public const int action_bar_subtitle = 2131689656;
            
            // aapt resource value: 0x7f0f00b7
            public const int action_bar_title = 2131689655;
            
            // aapt resource value: 0x7f0f0166
            public const int action_container = 2131689830;
            
            // aapt resource value: 0x7f0f00db
            public const int action_context_bar = 2131689691;
            
            // aapt resource value: 0x7f0f016d
            public const int action_divider = 2131689837;
            
            // aapt resource value: 0x7f0f0167
            public const int action_image = 2131689831;
            
            // aapt resource value: 0x7f0f0003
            public const int action_menu_divider = 2131689475;
            
            // aapt resource value: 0x7f0f0004
            public const int action_menu_presenter = 2131689476;
            
            // aapt resource value: 0x7f0f00d7
            public const int action_mode_bar = 2131689687;
            
            // aapt resource value: 0x7f0f00d6
            public const int action_mode_bar_stub = 2131689686;
            
            // aapt resource value: 0x7f0f00b9
            public const int action_mode_close_button = 2131689657;
            
            // aapt resource value: 0x7f0f0168
            public const int action_text = 2131689832;
            
            // aapt resource value: 0x7f0f0176
            public const int actions = 2131689846;
            
            // aapt resource value: 0x7f0f00ba
            public const int activity_chooser_view_content = 2131689658;
            
            // aapt resource value: 0x7f0f0056
            public const int @add = 2131689558;
            
            // aapt resource value: 0x7f0f0048
            public const int adjust_height = 2131689544;
            
            // aapt resource value: 0x7f0f0049
            public const int adjust_width = 2131689545;
            
            // aapt resource value: 0x7f0f01dd
            public const int agreement_checkbox = 2131689949;
            
            // aapt resource value: 0x7f0f01df
            public const int agreement_image = 2131689951;
            
            // aapt resource value: 0x7f0f01dc
            public const int agreement_link = 2131689948;
            
            // aapt resource value: 0x7f0f01de
            public const int agreement_text = 2131689950;
            
            // aapt resource value: 0x7f0f01a1
            public const int agreement_view = 2131689889;
            
            // aapt resource value: 0x7f0f00cd
            public const int alertTitle = 2131689677;
            
            // aapt resource value: 0x7f0f008a
            public const int all = 2131689610;
            
            // aapt resource value: 0x7f0f0066
            public const int always = 2131689574;
            
            // aapt resource value: 0x7f0f0043
            public const int android_pay = 2131689539;
            
            // aapt resource value: 0x7f0f003a
            public const int android_pay_dark = 2131689530;
            
            // aapt resource value: 0x7f0f003b
            public const int android_pay_light = 2131689531;
            
            // aapt resource value: 0x7f0f003c
            public const int android_pay_light_with_border = 2131689532;
            
            // aapt resource value: 0x7f0f0118
            public const int areaText = 2131689752;
            
            // aapt resource value: 0x7f0f008b
            public const int @async = 2131689611;
            
            // aapt resource value: 0x7f0f004d
            public const int auto = 2131689549;
            
            // aapt resource value: 0x7f0f01d1
            public const int back_button = 2131689937;
            
            // aapt resource value: 0x7f0f019f
            public const int bank_names_list = 2131689887;
            
            // aapt resource value: 0x7f0f005d
            public const int beginning = 2131689565;
            
            // aapt resource value: 0x7f0f019c
            public const int bic_bankcode = 2131689884;
            
            // aapt resource value: 0x7f0f019e
            public const int bic_bankcode_helper = 2131689886;
            
            // aapt resource value: 0x7f0f019d
            public const int bic_bankcode_text_input_layout = 2131689885;
            
            // aapt resource value: 0x7f0f008c
            public const int blocking = 2131689612;
            
            // aapt resource value: 0x7f0f0033
            public const int book_now = 2131689523;
            
            // aapt resource value: 0x7f0f006b
            public const int bottom = 2131689579;
            
            // aapt resource value: 0x7f0f00ea
            public const int bottomtab_navarea = 2131689706;
            
            // aapt resource value: 0x7f0f00eb
            public const int bottomtab_tabbar = 2131689707;
            
            // aapt resource value: 0x7f0f01b4
            public const int brand_logo = 2131689908;
            
            // aapt resource value: 0x7f0f00ed
            public const int browser_actions_header_text = 2131689709;
            
            // aapt resource value: 0x7f0f00ef
            public const int browser_actions_menu_item_icon = 2131689711;
            
            // aapt resource value: 0x7f0f00f0
            public const int browser_actions_menu_item_text = 2131689712;
            
            // aapt resource value: 0x7f0f00ee
            public const int browser_actions_menu_items = 2131689710;
            
            // aapt resource value: 0x7f0f00ec
            public const int browser_actions_menu_view = 2131689708;
            
            // aapt resource value: 0x7f0f00c0
            public const int buttonPanel = 2131689664;
            
            // aapt resource value: 0x7f0f002f
            public const int buyButton = 2131689519;
            
            // aapt resource value: 0x7f0f0034
            public const int buy_now = 2131689524;
            
            // aapt resource value: 0x7f0f0035
            public const int buy_with = 2131689525;
            
            // aapt resource value: 0x7f0f0036
            public const int buy_with_google = 2131689526;
            
            // aapt resource value: 0x7f0f016a
            public const int cancel_action = 2131689834;
            
            // aapt resource value: 0x7f0f0181
            public const int cancel_button = 2131689857;
            
            // aapt resource value: 0x7f0f01c4
            public const int card_brand_logo = 2131689924;
            
            // aapt resource value: 0x7f0f018a
            public const int card_brand_selection_layout = 2131689866;
            
            // aapt resource value: 0x7f0f01b3
            public const int card_description = 2131689907;
            
            // aapt resource value: 0x7f0f0073
            public const int center = 2131689587;
            
            // aapt resource value: 0x7f0f0077
            public const int center_horizontal = 2131689591;
            
            // aapt resource value: 0x7f0f0078
            public const int center_vertical = 2131689592;
            
            // aapt resource value: 0x7f0f01fa
            public const int chart_data_point_content_container = 2131689978;
            
            // aapt resource value: 0x7f0f01e5
            public const int chart_layout_root = 2131689957;
            
            // aapt resource value: 0x7f0f0110
            public const int chart_tooltip_category = 2131689744;
            
            // aapt resource value: 0x7f0f01f9
            public const int chart_tooltip_pointer = 2131689977;
            
            // aapt resource value: 0x7f0f0111
            public const int chart_tooltip_value = 2131689745;
            
            // aapt resource value: 0x7f0f0119
            public const int chart_trackball_category = 2131689753;
            
            // aapt resource value: 0x7f0f011b
            public const int chart_trackball_value = 2131689755;
            
            // aapt resource value: 0x7f0f00d4
            public const int checkbox = 2131689684;
            
            // aapt resource value: 0x7f0f01e1
            public const int checkout_webview = 2131689953;
            
            // aapt resource value: 0x7f0f0172
            public const int chronometer = 2131689842;
            
            // aapt resource value: 0x7f0f003d
            public const int classic = 2131689533;
            
            // aapt resource value: 0x7f0f0087
            public const int clip_horizontal = 2131689607;
            
            // aapt resource value: 0x7f0f0088
            public const int clip_vertical = 2131689608;
            
            // aapt resource value: 0x7f0f0114
            public const int closeText = 2131689748;
            
            // aapt resource value: 0x7f0f01d0
            public const int close_button = 2131689936;
            
            // aapt resource value: 0x7f0f0067
            public const int collapseActionView = 2131689575;
            
            // aapt resource value: 0x7f0f01d3
            public const int connect_checkout_insert_payment_data_footer = 2131689939;
            
            // aapt resource value: 0x7f0f01d9
            public const int connect_checkout_insert_payment_data_header = 2131689945;
            
            // aapt resource value: 0x7f0f01c1
            public const int connect_checkout_transaction_execute_hint = 2131689921;
            
            // aapt resource value: 0x7f0f01c0
            public const int connect_checkout_transaction_execute_indicator = 2131689920;
            
            // aapt resource value: 0x7f0f011e
            public const int container = 2131689758;
            
            // aapt resource value: 0x7f0f00d0
            public const int content = 2131689680;
            
            // aapt resource value: 0x7f0f00c3
            public const int contentPanel = 2131689667;
            
            // aapt resource value: 0x7f0f011f
            public const int coordinator = 2131689759;
            
            // aapt resource value: 0x7f0f018f
            public const int country_code_and_phone_number = 2131689871;
            
            // aapt resource value: 0x7f0f0190
            public const int country_code_input_layout = 2131689872;
            
            // aapt resource value: 0x7f0f01c2
            public const int country_list = 2131689922;
            
            // aapt resource value: 0x7f0f00ca
            public const int custom = 2131689674;
            
            // aapt resource value: 0x7f0f00c9
            public const int customPanel = 2131689673;
            
            // aapt resource value: 0x7f0f018e
            public const int cvv_input_layout = 2131689870;
            
            // aapt resource value: 0x7f0f0027
            public const int dark = 2131689511;
            
            // aapt resource value: 0x7f0f00f3
            public const int data_form_autocomplete_editor = 2131689715;
            
            // aapt resource value: 0x7f0f00f4
            public const int data_form_checkbox_editor = 2131689716;
            
            // aapt resource value: 0x7f0f00f5
            public const int data_form_date_editor = 2131689717;
            
            // aapt resource value: 0x7f0f00f6
            public const int data_form_decimal_editor = 2131689718;
            
            // aapt resource value: 0x7f0f00fe
            public const int data_form_editor_container = 2131689726;
            
            // aapt resource value: 0x7f0f00f9
            public const int data_form_editor_group_container = 2131689721;
            
            // aapt resource value: 0x7f0f00fb
            public const int data_form_editor_image = 2131689723;
            
            // aapt resource value: 0x7f0f0101
            public const int data_form_expandable_group_expand_button = 2131689729;
            
            // aapt resource value: 0x7f0f00f8
            public const int data_form_group_header = 2131689720;
            
            // aapt resource value: 0x7f0f00f7
            public const int data_form_group_header_container = 2131689719;
            
            // aapt resource value: 0x7f0f00fc
            public const int data_form_header_container = 2131689724;
            
            // aapt resource value: 0x7f0f0102
            public const int data_form_integer_editor = 2131689730;
            
            // aapt resource value: 0x7f0f0103
            public const int data_form_list_editor = 2131689731;
            
            // aapt resource value: 0x7f0f0104
            public const int data_form_number_picker_editor = 2131689732;
            
            // aapt resource value: 0x7f0f0105
            public const int data_form_rad_autocomplete_editor = 2131689733;
            
            // aapt resource value: 0x7f0f0106
            public const int data_form_radio_group = 2131689734;
            
            // aapt resource value: 0x7f0f0107
            public const int data_form_root_layout = 2131689735;
            
            // aapt resource value: 0x7f0f0108
            public const int data_form_seekbar_editor = 2131689736;
            
            // aapt resource value: 0x7f0f0109
            public const int data_form_spinner_editor = 2131689737;
            
            // aapt resource value: 0x7f0f010a
            public const int data_form_switch_editor = 2131689738;
            
            // aapt resource value: 0x7f0f010b
            public const int data_form_text_editor = 2131689739;
            
            // aapt resource value: 0x7f0f010c
            public const int data_form_text_viewer = 2131689740;
            
            // aapt resource value: 0x7f0f00fa
            public const int data_form_text_viewer_header = 2131689722;
            
            // aapt resource value: 0x7f0f010d
            public const int data_form_time_editor = 2131689741;
            
            // aapt resource value: 0x7f0f010e
            public const int data_form_toggle_editor = 2131689742;
            
            // aapt resource value: 0x7f0f00ff
            public const int data_form_validation_container = 2131689727;
            
            // aapt resource value: 0x7f0f00fd
            public const int data_form_validation_icon = 2131689725;
            
            // aapt resource value: 0x7f0f0100
            public const int data_form_validation_message_view = 2131689728;
            
            // aapt resource value: 0x7f0f00d8
            public const int decor_content_parent = 2131689688;
            
            // aapt resource value: 0x7f0f00bd
            public const int default_activity_button = 2131689661;
            
            // aapt resource value: 0x7f0f0121
            public const int design_bottom_sheet = 2131689761;
            
            // aapt resource value: 0x7f0f0126
            public const int design_menu_item_action_area = 2131689766;
            
            // aapt resource value: 0x7f0f0125
            public const int design_menu_item_action_area_stub = 2131689765;
            
            // aapt resource value: 0x7f0f0124
            public const int design_menu_item_text = 2131689764;
            
            // aapt resource value: 0x7f0f0123
            public const int design_navigation_view = 2131689763;
            
            // aapt resource value: 0x7f0f0050
            public const int disableHome = 2131689552;
            
            // aapt resource value: 0x7f0f0037
            public const int donate_with = 2131689527;
            
            // aapt resource value: 0x7f0f0038
            public const int donate_with_google = 2131689528;
            
            // aapt resource value: 0x7f0f00dc
            public const int edit_query = 2131689692;
            
            // aapt resource value: 0x7f0f01d5
            public const int edit_text = 2131689941;
            
            // aapt resource value: 0x7f0f01a8
            public const int edit_texts_container = 2131689896;
            
            // aapt resource value: 0x7f0f01a9
            public const int email_input_layout = 2131689897;
            
            // aapt resource value: 0x7f0f01a6
            public const int email_radio_button = 2131689894;
            
            // aapt resource value: 0x7f0f01e6
            public const int emptyContent = 2131689958;
            
            // aapt resource value: 0x7f0f005e
            public const int end = 2131689566;
            
            // aapt resource value: 0x7f0f0178
            public const int end_padder = 2131689848;
            
            // aapt resource value: 0x7f0f006d
            public const int enterAlways = 2131689581;
            
            // aapt resource value: 0x7f0f006e
            public const int enterAlwaysCollapsed = 2131689582;
            
            // aapt resource value: 0x7f0f0180
            public const int enter_pin_button = 2131689856;
            
            // aapt resource value: 0x7f0f00f2
            public const int event_details = 2131689714;
            
            // aapt resource value: 0x7f0f00f1
            public const int event_title = 2131689713;
            
            // aapt resource value: 0x7f0f006f
            public const int exitUntilCollapsed = 2131689583;
            
            // aapt resource value: 0x7f0f00bb
            public const int expand_activities_button = 2131689659;
            
            // aapt resource value: 0x7f0f00d3
            public const int expanded_menu = 2131689683;
            
            // aapt resource value: 0x7f0f018c
            public const int expiry_date_and_cvv = 2131689868;
            
            // aapt resource value: 0x7f0f018d
            public const int expiry_date_input_layout = 2131689869;
            
            // aapt resource value: 0x7f0f0084
            public const int fill = 2131689604;
            
            // aapt resource value: 0x7f0f0089
            public const int fill_horizontal = 2131689609;
            
            // aapt resource value: 0x7f0f0079
            public const int fill_vertical = 2131689593;
            
            // aapt resource value: 0x7f0f0085
            public const int filled = 2131689605;
            
            // aapt resource value: 0x7f0f017e
            public const int fingerprint_icon = 2131689854;
            
            // aapt resource value: 0x7f0f017f
            public const int fingerprint_status = 2131689855;
            
            // aapt resource value: 0x7f0f017d
            public const int fingerprint_title = 2131689853;
            
            // aapt resource value: 0x7f0f0082
            public const int @fixed = 2131689602;
            
            // aapt resource value: 0x7f0f0129
            public const int flyoutcontent_appbar = 2131689769;
            
            // aapt resource value: 0x7f0f012a
            public const int flyoutcontent_recycler = 2131689770;
            
            // aapt resource value: 0x7f0f008d
            public const int forever = 2131689613;
            
            // aapt resource value: 0x7f0f01a5
            public const int form_type_radio_group = 2131689893;
            
            // aapt resource value: 0x7f0f000a
            public const int ghost_view = 2131689482;
            
            // aapt resource value: 0x7f0f003e
            public const int google_wallet_classic = 2131689534;
            
            // aapt resource value: 0x7f0f003f
            public const int google_wallet_grayscale = 2131689535;
            
            // aapt resource value: 0x7f0f0040
            public const int google_wallet_monochrome = 2131689536;
            
            // aapt resource value: 0x7f0f0041
            public const int grayscale = 2131689537;
            
            // aapt resource value: 0x7f0f01f0
            public const int groupHeaderCollapseImage = 2131689968;
            
            // aapt resource value: 0x7f0f01f1
            public const int groupHeaderText = 2131689969;
            
            // aapt resource value: 0x7f0f00cf
            public const int group_divider = 2131689679;
            
            // aapt resource value: 0x7f0f01c3
            public const int grouped_cards_item_image = 2131689923;
            
            // aapt resource value: 0x7f0f01c6
            public const int grouped_cards_recycler_view = 2131689926;
            
            // aapt resource value: 0x7f0f0182
            public const int header = 2131689858;
            
            // aapt resource value: 0x7f0f01e0
            public const int header_layout = 2131689952;
            
            // aapt resource value: 0x7f0f01d6
            public const int helper_text_view = 2131689942;
            
            // aapt resource value: 0x7f0f0112
            public const int highText = 2131689746;
            
            // aapt resource value: 0x7f0f0197
            public const int holder_edit_text = 2131689879;
            
            // aapt resource value: 0x7f0f0198
            public const int holder_helper = 2131689880;
            
            // aapt resource value: 0x7f0f018b
            public const int holder_input_layout = 2131689867;
            
            // aapt resource value: 0x7f0f0196
            public const int holder_text_input_layout = 2131689878;
            
            // aapt resource value: 0x7f0f0029
            public const int holo_dark = 2131689513;
            
            // aapt resource value: 0x7f0f002a
            public const int holo_light = 2131689514;
            
            // aapt resource value: 0x7f0f0005
            public const int home = 2131689477;
            
            // aapt resource value: 0x7f0f0051
            public const int homeAsUp = 2131689553;
            
            // aapt resource value: 0x7f0f008f
            public const int horizontal = 2131689615;
            
            // aapt resource value: 0x7f0f0044
            public const int hybrid = 2131689540;
            
            // aapt resource value: 0x7f0f019a
            public const int iban_edit_text = 2131689882;
            
            // aapt resource value: 0x7f0f019b
            public const int iban_helper = 2131689883;
            
            // aapt resource value: 0x7f0f0199
            public const int iban_text_input_layout = 2131689881;
            
            // aapt resource value: 0x7f0f0188
            public const int ic_brand = 2131689864;
            
            // aapt resource value: 0x7f0f0189
            public const int ic_camera = 2131689865;
            
            // aapt resource value: 0x7f0f00bf
            public const int icon = 2131689663;
            
            // aapt resource value: 0x7f0f0177
            public const int icon_group = 2131689847;
            
            // aapt resource value: 0x7f0f004a
            public const int icon_only = 2131689546;
            
            // aapt resource value: 0x7f0f0068
            public const int ifRoom = 2131689576;
            
            // aapt resource value: 0x7f0f00bc
            public const int image = 2131689660;
            
            // aapt resource value: 0x7f0f0128
            public const int imageView = 2131689768;
            
            // aapt resource value: 0x7f0f0173
            public const int info = 2131689843;
            
            // aapt resource value: 0x7f0f012c
            public const int inline_event_end = 2131689772;
            
            // aapt resource value: 0x7f0f012b
            public const int inline_event_start = 2131689771;
            
            // aapt resource value: 0x7f0f012d
            public const int inline_event_title = 2131689773;
            
            // aapt resource value: 0x7f0f008e
            public const int italic = 2131689614;
            
            // aapt resource value: 0x7f0f0000
            public const int item_touch_helper_previous_elevation = 2131689472;
            
            // aapt resource value: 0x7f0f01a3
            public const int klarna_title = 2131689891;
            
            // aapt resource value: 0x7f0f0074
            public const int labeled = 2131689588;
            
            // aapt resource value: 0x7f0f011d
            public const int largeLabel = 2131689757;
            
            // aapt resource value: 0x7f0f007a
            public const int left = 2131689594;
            
            // aapt resource value: 0x7f0f012e
            public const int legendItemIconView = 2131689774;
            
            // aapt resource value: 0x7f0f012f
            public const int legendItemTitleView = 2131689775;
            
            // aapt resource value: 0x7f0f01e8
            public const int legendRecyclerView = 2131689960;
            
            // aapt resource value: 0x7f0f0028
            public const int light = 2131689512;
            
            // aapt resource value: 0x7f0f001c
            public const int line1 = 2131689500;
            
            // aapt resource value: 0x7f0f001d
            public const int line3 = 2131689501;
            
            // aapt resource value: 0x7f0f004e
            public const int listMode = 2131689550;
            
            // aapt resource value: 0x7f0f01c5
            public const int list_disclosure_image = 2131689925;
            
            // aapt resource value: 0x7f0f00be
            public const int list_item = 2131689662;
            
            // aapt resource value: 0x7f0f01a4
            public const int list_view = 2131689892;
            
            // aapt resource value: 0x7f0f0132
            public const int loadingImage = 2131689778;
            
            // aapt resource value: 0x7f0f01c9
            public const int loadingPanelLayout = 2131689929;
            
            // aapt resource value: 0x7f0f0130
            public const int loadingProgressBar = 2131689776;
            
            // aapt resource value: 0x7f0f0133
            public const int loadingProgressWheel = 2131689779;
            
            // aapt resource value: 0x7f0f01b6
            public const int loading_panel = 2131689910;
            
            // aapt resource value: 0x7f0f01da
            public const int logo = 2131689946;
            
            // aapt resource value: 0x7f0f0039
            public const int logo_only = 2131689529;
            
            // aapt resource value: 0x7f0f0024
            public const int lottie_layer_name = 2131689508;
            
            // aapt resource value: 0x7f0f0115
            public const int lowText = 2131689749;
            
            // aapt resource value: 0x7f0f01e9
            public const int main_appbar = 2131689961;
            
            // aapt resource value: 0x7f0f01ec
            public const int main_scrollview = 2131689964;
            
            // aapt resource value: 0x7f0f01eb
            public const int main_tablayout = 2131689963;
            
            // aapt resource value: 0x7f0f01ea
            public const int main_toolbar = 2131689962;
            
            // aapt resource value: 0x7f0f01cd
            public const int mark_image_view = 2131689933;
            
            // aapt resource value: 0x7f0f01fc
            public const int masked = 2131689980;
            
            // aapt resource value: 0x7f0f0031
            public const int match_parent = 2131689521;
            
            // aapt resource value: 0x7f0f0134
            public const int materialformsedittext = 2131689780;
            
            // aapt resource value: 0x7f0f016c
            public const int media_actions = 2131689836;
            
            // aapt resource value: 0x7f0f00e9
            public const int message = 2131689705;
            
            // aapt resource value: 0x7f0f005f
            public const int middle = 2131689567;
            
            // aapt resource value: 0x7f0f007f
            public const int mini = 2131689599;
            
            // aapt resource value: 0x7f0f01aa
            public const int mobile_phone_input_layout = 2131689898;
            
            // aapt resource value: 0x7f0f01a7
            public const int mobile_phone_radio_button = 2131689895;
            
            // aapt resource value: 0x7f0f0042
            public const int monochrome = 2131689538;
            
            // aapt resource value: 0x7f0f0151
            public const int mr_art = 2131689809;
            
            // aapt resource value: 0x7f0f0142
            public const int mr_cast_checkbox = 2131689794;
            
            // aapt resource value: 0x7f0f013b
            public const int mr_cast_close_button = 2131689787;
            
            // aapt resource value: 0x7f0f0136
            public const int mr_cast_group_icon = 2131689782;
            
            // aapt resource value: 0x7f0f0137
            public const int mr_cast_group_name = 2131689783;
            
            // aapt resource value: 0x7f0f0135
            public const int mr_cast_list = 2131689781;
            
            // aapt resource value: 0x7f0f013a
            public const int mr_cast_meta = 2131689786;
            
            // aapt resource value: 0x7f0f013c
            public const int mr_cast_meta_art = 2131689788;
            
            // aapt resource value: 0x7f0f013e
            public const int mr_cast_meta_subtitle = 2131689790;
            
            // aapt resource value: 0x7f0f013d
            public const int mr_cast_meta_title = 2131689789;
            
            // aapt resource value: 0x7f0f0140
            public const int mr_cast_route_icon = 2131689792;
            
            // aapt resource value: 0x7f0f0141
            public const int mr_cast_route_name = 2131689793;
            
            // aapt resource value: 0x7f0f013f
            public const int mr_cast_stop_button = 2131689791;
            
            // aapt resource value: 0x7f0f0143
            public const int mr_cast_volume_layout = 2131689795;
            
            // aapt resource value: 0x7f0f0144
            public const int mr_cast_volume_slider = 2131689796;
            
            // aapt resource value: 0x7f0f0146
            public const int mr_chooser_list = 2131689798;
            
            // aapt resource value: 0x7f0f0149
            public const int mr_chooser_route_desc = 2131689801;
            
            // aapt resource value: 0x7f0f0147
            public const int mr_chooser_route_icon = 2131689799;
            
            // aapt resource value: 0x7f0f0148
            public const int mr_chooser_route_name = 2131689800;
            
            // aapt resource value: 0x7f0f0145
            public const int mr_chooser_title = 2131689797;
            
            // aapt resource value: 0x7f0f014e
            public const int mr_close = 2131689806;
            
            // aapt resource value: 0x7f0f0154
            public const int mr_control_divider = 2131689812;
            
            // aapt resource value: 0x7f0f015f
            public const int mr_control_playback_ctrl = 2131689823;
            
            // aapt resource value: 0x7f0f0162
            public const int mr_control_subtitle = 2131689826;
            
            // aapt resource value: 0x7f0f0161
            public const int mr_control_title = 2131689825;
            
            // aapt resource value: 0x7f0f0160
            public const int mr_control_title_container = 2131689824;
            
            // aapt resource value: 0x7f0f014f
            public const int mr_custom_control = 2131689807;
            
            // aapt resource value: 0x7f0f0150
            public const int mr_default_control = 2131689808;
            
            // aapt resource value: 0x7f0f014b
            public const int mr_dialog_area = 2131689803;
            
            // aapt resource value: 0x7f0f015a
            public const int mr_dialog_header_name = 2131689818;
            
            // aapt resource value: 0x7f0f014a
            public const int mr_expandable_area = 2131689802;
            
            // aapt resource value: 0x7f0f0163
            public const int mr_group_expand_collapse = 2131689827;
            
            // aapt resource value: 0x7f0f0138
            public const int mr_group_volume_route_name = 2131689784;
            
            // aapt resource value: 0x7f0f0139
            public const int mr_group_volume_slider = 2131689785;
            
            // aapt resource value: 0x7f0f0152
            public const int mr_media_main_control = 2131689810;
            
            // aapt resource value: 0x7f0f014d
            public const int mr_name = 2131689805;
            
            // aapt resource value: 0x7f0f015b
            public const int mr_picker_close_button = 2131689819;
            
            // aapt resource value: 0x7f0f015c
            public const int mr_picker_list = 2131689820;
            
            // aapt resource value: 0x7f0f015d
            public const int mr_picker_route_icon = 2131689821;
            
            // aapt resource value: 0x7f0f015e
            public const int mr_picker_route_name = 2131689822;
            
            // aapt resource value: 0x7f0f0153
            public const int mr_playback_control = 2131689811;
            
            // aapt resource value: 0x7f0f014c
            public const int mr_title_bar = 2131689804;
            
            // aapt resource value: 0x7f0f0155
            public const int mr_volume_control = 2131689813;
            
            // aapt resource value: 0x7f0f0156
            public const int mr_volume_group_list = 2131689814;
            
            // aapt resource value: 0x7f0f0158
            public const int mr_volume_item_icon = 2131689816;
            
            // aapt resource value: 0x7f0f0159
            public const int mr_volume_slider = 2131689817;
            
            // aapt resource value: 0x7f0f0014
            public const int mtrl_child_content_container = 2131689492;
            
            // aapt resource value: 0x7f0f0015
            public const int mtrl_internal_children_alpha_tag = 2131689493;
            
            // aapt resource value: 0x7f0f0057
            public const int multiply = 2131689559;
            
            // aapt resource value: 0x7f0f01a0
            public const int national_id_input_layout = 2131689888;
            
            // aapt resource value: 0x7f0f0164
            public const int navItemsLayout = 2131689828;
            
            // aapt resource value: 0x7f0f0165
            public const int navigationItemText = 2131689829;
            
            // aapt resource value: 0x7f0f0122
            public const int navigation_header_container = 2131689762;
            
            // aapt resource value: 0x7f0f0069
            public const int never = 2131689577;
            
            // aapt resource value: 0x7f0f0025
            public const int none = 2131689509;
            
            // aapt resource value: 0x7f0f0045
            public const int normal = 2131689541;
            
            // aapt resource value: 0x7f0f0175
            public const int notification_background = 2131689845;
            
            // aapt resource value: 0x7f0f016f
            public const int notification_main_column = 2131689839;
            
            // aapt resource value: 0x7f0f016e
            public const int notification_main_column_container = 2131689838;
            
            // aapt resource value: 0x7f0f0187
            public const int number_input_layout = 2131689863;
            
            // aapt resource value: 0x7f0f0186
            public const int number_input_wrapper_layout = 2131689862;
            
            // aapt resource value: 0x7f0f0192
            public const int number_of_installments_frame = 2131689874;
            
            // aapt resource value: 0x7f0f0193
            public const int number_of_installments_layout = 2131689875;
            
            // aapt resource value: 0x7f0f01d8
            public const int number_of_installments_spinner = 2131689944;
            
            // aapt resource value: 0x7f0f017a
            public const int number_picker_minus = 2131689850;
            
            // aapt resource value: 0x7f0f017c
            public const int number_picker_plus = 2131689852;
            
            // aapt resource value: 0x7f0f0179
            public const int number_picker_root = 2131689849;
            
            // aapt resource value: 0x7f0f017b
            public const int number_picker_view = 2131689851;
            
            // aapt resource value: 0x7f0f0113
            public const int openText = 2131689747;
            
            // aapt resource value: 0x7f0f01af
            public const int order_details_layout = 2131689903;
            
            // aapt resource value: 0x7f0f01c8
            public const int order_item_amount = 2131689928;
            
            // aapt resource value: 0x7f0f01c7
            public const int order_item_title = 2131689927;
            
            // aapt resource value: 0x7f0f0086
            public const int outline = 2131689606;
            
            // aapt resource value: 0x7f0f007d
            public const int parallax = 2131689597;
            
            // aapt resource value: 0x7f0f00c2
            public const int parentPanel = 2131689666;
            
            // aapt resource value: 0x7f0f000b
            public const int parent_matrix = 2131689483;
            
            // aapt resource value: 0x7f0f01b7
            public const int pay_with_google_layout = 2131689911;
            
            // aapt resource value: 0x7f0f01ca
            public const int payment_brand_image = 2131689930;
            
            // aapt resource value: 0x7f0f01be
            public const int payment_brand_section_title = 2131689918;
            
            // aapt resource value: 0x7f0f01cb
            public const int payment_brand_title = 2131689931;
            
            // aapt resource value: 0x7f0f01bf
            public const int payment_brands_recycler_view = 2131689919;
            
            // aapt resource value: 0x7f0f01b5
            public const int payment_button = 2131689909;
            
            // aapt resource value: 0x7f0f0183
            public const int payment_button_layout = 2131689859;
            
            // aapt resource value: 0x7f0f01bc
            public const int payment_cards_brand_section_title = 2131689916;
            
            // aapt resource value: 0x7f0f01bd
            public const int payment_cards_brands_recycler_view = 2131689917;
            
            // aapt resource value: 0x7f0f01a2
            public const int payment_info = 2131689890;
            
            // aapt resource value: 0x7f0f0185
            public const int payment_info_header = 2131689861;
            
            // aapt resource value: 0x7f0f0184
            public const int payment_info_scroll_view = 2131689860;
            
            // aapt resource value: 0x7f0f01d2
            public const int payment_info_title = 2131689938;
            
            // aapt resource value: 0x7f0f01ce
            public const int payment_token_image = 2131689934;
            
            // aapt resource value: 0x7f0f01cf
            public const int payment_token_title = 2131689935;
            
            // aapt resource value: 0x7f0f01bb
            public const int payment_tokens_recycler_view = 2131689915;
            
            // aapt resource value: 0x7f0f01ba
            public const int payment_tokens_section_title = 2131689914;
            
            // aapt resource value: 0x7f0f0191
            public const int phone_number_input_layout = 2131689873;
            
            // aapt resource value: 0x7f0f007e
            public const int pin = 2131689598;
            
            // aapt resource value: 0x7f0f01e3
            public const int popup_event_time = 2131689955;
            
            // aapt resource value: 0x7f0f01e4
            public const int popup_event_title = 2131689956;
            
            // aapt resource value: 0x7f0f002b
            public const int production = 2131689515;
            
            // aapt resource value: 0x7f0f01e2
            public const int progress_bar = 2131689954;
            
            // aapt resource value: 0x7f0f0006
            public const int progress_circular = 2131689478;
            
            // aapt resource value: 0x7f0f0007
            public const int progress_horizontal = 2131689479;
            
            // aapt resource value: 0x7f0f01ab
            public const int push_notification_text_view = 2131689899;
            
            // aapt resource value: 0x7f0f009a
            public const int radio = 2131689626;
            
            // aapt resource value: 0x7f0f01e7
            public const int renderSurface = 2131689959;
            
            // aapt resource value: 0x7f0f00b5
            public const int restart = 2131689653;
            
            // aapt resource value: 0x7f0f00b6
            public const int reverse = 2131689654;
            
            // aapt resource value: 0x7f0f007b
            public const int right = 2131689595;
            
            // aapt resource value: 0x7f0f0174
            public const int right_icon = 2131689844;
            
            // aapt resource value: 0x7f0f0170
            public const int right_side = 2131689840;
            
            // aapt resource value: 0x7f0f002c
            public const int sandbox = 2131689516;
            
            // aapt resource value: 0x7f0f0046
            public const int satellite = 2131689542;
            
            // aapt resource value: 0x7f0f000c
            public const int save_image_matrix = 2131689484;
            
            // aapt resource value: 0x7f0f000d
            public const int save_non_transition_alpha = 2131689485;
            
            // aapt resource value: 0x7f0f000e
            public const int save_scale_type = 2131689486;
            
            // aapt resource value: 0x7f0f0058
            public const int screen = 2131689560;
            
            // aapt resource value: 0x7f0f0070
            public const int scroll = 2131689584;
            
            // aapt resource value: 0x7f0f00c8
            public const int scrollIndicatorDown = 2131689672;
            
            // aapt resource value: 0x7f0f00c4
            public const int scrollIndicatorUp = 2131689668;
            
            // aapt resource value: 0x7f0f00c5
            public const int scrollView = 2131689669;
            
            // aapt resource value: 0x7f0f0083
            public const int scrollable = 2131689603;
            
            // aapt resource value: 0x7f0f00de
            public const int search_badge = 2131689694;
            
            // aapt resource value: 0x7f0f00dd
            public const int search_bar = 2131689693;
            
            // aapt resource value: 0x7f0f00df
            public const int search_button = 2131689695;
            
            // aapt resource value: 0x7f0f00e4
            public const int search_close_btn = 2131689700;
            
            // aapt resource value: 0x7f0f00e0
            public const int search_edit_frame = 2131689696;
            
            // aapt resource value: 0x7f0f00e6
            public const int search_go_btn = 2131689702;
            
            // aapt resource value: 0x7f0f00e1
            public const int search_mag_icon = 2131689697;
            
            // aapt resource value: 0x7f0f00e2
            public const int search_plate = 2131689698;
            
            // aapt resource value: 0x7f0f00e3
            public const int search_src_text = 2131689699;
            
            // aapt resource value: 0x7f0f00e7
            public const int search_voice_btn = 2131689703;
            
            // aapt resource value: 0x7f0f009b
            public const int segmented = 2131689627;
            
            // aapt resource value: 0x7f0f00e8
            public const int select_dialog_listview = 2131689704;
            
            // aapt resource value: 0x7f0f0075
            public const int selected = 2131689589;
            
            // aapt resource value: 0x7f0f0030
            public const int selectionDetails = 2131689520;
            
            // aapt resource value: 0x7f0f01ed
            public const int shellcontent_appbar = 2131689965;
            
            // aapt resource value: 0x7f0f01ef
            public const int shellcontent_scrollview = 2131689967;
            
            // aapt resource value: 0x7f0f01ee
            public const int shellcontent_toolbar = 2131689966;
            
            // aapt resource value: 0x7f0f01ae
            public const int shipping_address = 2131689902;
            
            // aapt resource value: 0x7f0f01ad
            public const int shipping_address_layout = 2131689901;
            
            // aapt resource value: 0x7f0f00d1
            public const int shortcut = 2131689681;
            
            // aapt resource value: 0x7f0f0052
            public const int showCustom = 2131689554;
            
            // aapt resource value: 0x7f0f0053
            public const int showHome = 2131689555;
            
            // aapt resource value: 0x7f0f0054
            public const int showTitle = 2131689556;
            
            // aapt resource value: 0x7f0f0026
            public const int slide = 2131689510;
            
            // aapt resource value: 0x7f0f01f7
            public const int sliding_tabs = 2131689975;
            
            // aapt resource value: 0x7f0f011c
            public const int smallLabel = 2131689756;
            
            // aapt resource value: 0x7f0f0016
            public const int snackbar_action = 2131689494;
            
            // aapt resource value: 0x7f0f0017
            public const int snackbar_text = 2131689495;
            
            // aapt resource value: 0x7f0f0071
            public const int snap = 2131689585;
            
            // aapt resource value: 0x7f0f0072
            public const int snapMargins = 2131689586;
            
            // aapt resource value: 0x7f0f00c1
            public const int spacer = 2131689665;
            
            // aapt resource value: 0x7f0f01d7
            public const int spinner_title = 2131689943;
            
            // aapt resource value: 0x7f0f0008
            public const int split_action_bar = 2131689480;
            
            // aapt resource value: 0x7f0f0059
            public const int src_atop = 2131689561;
            
            // aapt resource value: 0x7f0f005a
            public const int src_in = 2131689562;
            
            // aapt resource value: 0x7f0f005b
            public const int src_over = 2131689563;
            
            // aapt resource value: 0x7f0f004b
            public const int standard = 2131689547;
            
            // aapt resource value: 0x7f0f007c
            public const int start = 2131689596;
            
            // aapt resource value: 0x7f0f016b
            public const int status_bar_latest_event_content = 2131689835;
            
            // aapt resource value: 0x7f0f01db
            public const int store_payment_info_checkbox = 2131689947;
            
            // aapt resource value: 0x7f0f0195
            public const int store_payment_info_layout = 2131689877;
            
            // aapt resource value: 0x7f0f0194
            public const int store_payment_info_layout_frame = 2131689876;
            
            // aapt resource value: 0x7f0f0081
            public const int stretch = 2131689601;
            
            // aapt resource value: 0x7f0f002d
            public const int strict_sandbox = 2131689517;
            
            // aapt resource value: 0x7f0f00d2
            public const int submenuarrow = 2131689682;
            
            // aapt resource value: 0x7f0f00e5
            public const int submit_area = 2131689701;
            
            // aapt resource value: 0x7f0f01f3
            public const int suggestion_img = 2131689971;
            
            // aapt resource value: 0x7f0f01f4
            public const int suggestion_text = 2131689972;
            
            // aapt resource value: 0x7f0f01f6
            public const int tabItemImageView = 2131689974;
            
            // aapt resource value: 0x7f0f01f5
            public const int tabItemTextView = 2131689973;
            
            // aapt resource value: 0x7f0f004f
            public const int tabMode = 2131689551;
            
            // aapt resource value: 0x7f0f001e
            public const int tag_transition_group = 2131689502;
            
            // aapt resource value: 0x7f0f001f
            public const int tag_unhandled_key_event_manager = 2131689503;
            
            // aapt resource value: 0x7f0f0020
            public const int tag_unhandled_key_listeners = 2131689504;
            
            // aapt resource value: 0x7f0f0047
            public const int terrain = 2131689543;
            
            // aapt resource value: 0x7f0f002e
            public const int test = 2131689518;
            
            // aapt resource value: 0x7f0f0021
            public const int text = 2131689505;
            
            // aapt resource value: 0x7f0f01f2
            public const int text1 = 2131689970;
            
            // aapt resource value: 0x7f0f0022
            public const int text2 = 2131689506;
            
            // aapt resource value: 0x7f0f00c7
            public const int textSpacerNoButtons = 2131689671;
            
            // aapt resource value: 0x7f0f00c6
            public const int textSpacerNoTitle = 2131689670;
            
            // aapt resource value: 0x7f0f0080
            public const int textStart = 2131689600;
            
            // aapt resource value: 0x7f0f0131
            public const int textViewStatus = 2131689777;
            
            // aapt resource value: 0x7f0f01d4
            public const int text_input_layout = 2131689940;
            
            // aapt resource value: 0x7f0f0127
            public const int text_input_password_toggle = 2131689767;
            
            // aapt resource value: 0x7f0f01cc
            public const int text_view = 2131689932;
            
            // aapt resource value: 0x7f0f0018
            public const int textinput_counter = 2131689496;
            
            // aapt resource value: 0x7f0f0019
            public const int textinput_error = 2131689497;
            
            // aapt resource value: 0x7f0f001a
            public const int textinput_helper_text = 2131689498;
            
            // aapt resource value: 0x7f0f0171
            public const int time = 2131689841;
            
            // aapt resource value: 0x7f0f0023
            public const int title = 2131689507;
            
            // aapt resource value: 0x7f0f00ce
            public const int titleDividerNoCustom = 2131689678;
            
            // aapt resource value: 0x7f0f00cc
            public const int title_template = 2131689676;
            
            // aapt resource value: 0x7f0f01f8
            public const int toolbar = 2131689976;
            
            // aapt resource value: 0x7f0f010f
            public const int tooltip_content_container = 2131689743;
            
            // aapt resource value: 0x7f0f006c
            public const int top = 2131689580;
            
            // aapt resource value: 0x7f0f00cb
            public const int topPanel = 2131689675;
            
            // aapt resource value: 0x7f0f01b0
            public const int total_amount_divider = 2131689904;
            
            // aapt resource value: 0x7f0f01b9
            public const int total_amount_header = 2131689913;
            
            // aapt resource value: 0x7f0f01b1
            public const int total_amount_layout = 2131689905;
            
            // aapt resource value: 0x7f0f01b2
            public const int total_amount_value = 2131689906;
            
            // aapt resource value: 0x7f0f01b8
            public const int total_amount_view = 2131689912;
            
            // aapt resource value: 0x7f0f0120
            public const int touch_outside = 2131689760;
            
            // aapt resource value: 0x7f0f011a
            public const int trackball_points_list = 2131689754;
            
            // aapt resource value: 0x7f0f000f
            public const int transition_current_scene = 2131689487;
            
            // aapt resource value: 0x7f0f0010
            public const int transition_layout_save = 2131689488;
            
            // aapt resource value: 0x7f0f0011
            public const int transition_position = 2131689489;
            
            // aapt resource value: 0x7f0f0012
            public const int transition_scene_layoutid_cache = 2131689490;
            
            // aapt resource value: 0x7f0f0013
            public const int transition_transform = 2131689491;
            
            // aapt resource value: 0x7f0f005c
            public const int uniform = 2131689564;
            
            // aapt resource value: 0x7f0f0076
            public const int unlabeled = 2131689590;
            
            // aapt resource value: 0x7f0f0009
            public const int up = 2131689481;
            
            // aapt resource value: 0x7f0f0055
            public const int useLogo = 2131689557;
            
            // aapt resource value: 0x7f0f0090
            public const int vertical = 2131689616;
            
            // aapt resource value: 0x7f0f001b
            public const int view_offset_helper = 2131689499;
            
            // aapt resource value: 0x7f0f01fb
            public const int visible = 2131689979;
            
            // aapt resource value: 0x7f0f0157
            public const int volume_item_container = 2131689815;
            
            // aapt resource value: 0x7f0f004c
            public const int wide = 2131689548;
            
            // aapt resource value: 0x7f0f006a
            public const int withText = 2131689578;
            
            // aapt resource value: 0x7f0f0032
            public const int wrap_content = 2131689522;
            
            // aapt resource value: 0x7f0f0116
            public const int xText = 2131689750;
            
            // aapt resource value: 0x7f0f0117
            public const int yText = 2131689751;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public partial class Integer {
            
            // aapt resource value: 0x7f0d0005
            public const int abc_config_activityDefaultDur = 2131558405;
            
            // aapt resource value: 0x7f0d0006
            public const int abc_config_activityShortDur = 2131558406;
            
            // aapt resource value: 0x7f0d0014
            public const int accountHolderMaxLength = 2131558420;
            
            // aapt resource value: 0x7f0d0015
            public const int anim_time = 2131558421;
            
            // aapt resource value: 0x7f0d000a
            public const int app_bar_elevation_anim_duration = 2131558410;
            
            // aapt resource value: 0x7f0d0016
            public const int bicBankCodeMaxLength = 2131558422;
            
            // aapt resource value: 0x7f0d000b
            public const int bottom_sheet_slide_duration = 2131558411;
            
            // aapt resource value: 0x7f0d0017
            public const int button_anim_time = 2131558423;
            
            // aapt resource value: 0x7f0d0007
            public const int cancel_button_image_alpha = 2131558407;
            
            // aapt resource value: 0x7f0d0018
            public const int cardExpirationDateMaxLength = 2131558424;
            
            // aapt resource value: 0x7f0d0019
            public const int cardHolderMaxLength = 2131558425;
            
            // aapt resource value: 0x7f0d001a
            public const int cardNumberMaxLength = 2131558426;
            
            // aapt resource value: 0x7f0d001b
            public const int cardSecurityCodeMaxLength = 2131558427;
            
            // aapt resource value: 0x7f0d001c
            public const int card_flip_time_full = 2131558428;
            
            // aapt resource value: 0x7f0d001d
            public const int card_flip_time_half = 2131558429;
            
            // aapt resource value: 0x7f0d0008
            public const int config_tooltipAnimTime = 2131558408;
            
            // aapt resource value: 0x7f0d001e
            public const int countryCodeMaxLegth = 2131558430;
            
            // aapt resource value: 0x7f0d0009
            public const int design_snackbar_text_max_lines = 2131558409;
            
            // aapt resource value: 0x7f0d000c
            public const int design_tab_indicator_anim_duration_ms = 2131558412;
            
            // aapt resource value: 0x7f0d0000
            public const int google_play_services_version = 2131558400;
            
            // aapt resource value: 0x7f0d001f
            public const int helperTextMaxLines = 2131558431;
            
            // aapt resource value: 0x7f0d000d
            public const int hide_password_duration = 2131558413;
            
            // aapt resource value: 0x7f0d0020
            public const int ibanMaxLength = 2131558432;
            
            // aapt resource value: 0x7f0d0021
            public const int label_anim_time = 2131558433;
            
            // aapt resource value: 0x7f0d0022
            public const int mobilePhoneNumberMaxLength = 2131558434;
            
            // aapt resource value: 0x7f0d0001
            public const int mr_controller_volume_group_list_animation_duration_ms = 2131558401;
            
            // aapt resource value: 0x7f0d0002
            public const int mr_controller_volume_group_list_fade_in_duration_ms = 2131558402;
            
            // aapt resource value: 0x7f0d0003
            public const int mr_controller_volume_group_list_fade_out_duration_ms = 2131558403;
            
            // aapt resource value: 0x7f0d0004
            public const int mr_update_routes_delay_ms = 2131558404;
            
            // aapt resource value: 0x7f0d000e
            public const int mtrl_btn_anim_delay_ms = 2131558414;
            
            // aapt resource value: 0x7f0d000f
            public const int mtrl_btn_anim_duration_ms = 2131558415;
            
            // aapt resource value: 0x7f0d0010
            public const int mtrl_chip_anim_duration = 2131558416;
            
            // aapt resource value: 0x7f0d0011
            public const int mtrl_tab_indicator_anim_duration_ms = 2131558417;
            
            // aapt resource value: 0x7f0d0012
            public const int show_password_duration = 2131558418;
            
            // aapt resource value: 0x7f0d0013
            public const int status_bar_notification_info_maxnum = 2131558419;
            
            static Integer() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
        
        public partial class Interpolator {
            
            // aapt resource value: 0x7f070000
            public const int mr_fast_out_slow_in = 2131165184;
            
            // aapt resource value: 0x7f070001
            public const int mr_linear_out_slow_in = 2131165185;
            
            // aapt resource value: 0x7f070002
            public const int mtrl_fast_out_linear_in = 2131165186;
            
            // aapt resource value: 0x7f070003
            public const int mtrl_fast_out_slow_in = 2131165187;
            
            // aapt resource value: 0x7f070004
            public const int mtrl_linear = 2131165188;
            
            // aapt resource value: 0x7f070005
            public const int mtrl_linear_out_slow_in = 2131165189;
            
            static Interpolator() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Interpolator() {
            }
        }
    }
}
#pragma warning restore 1591
