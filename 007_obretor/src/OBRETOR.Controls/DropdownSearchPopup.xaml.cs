namespace OBRETOR.Controls
{
    // Lets the person search a lookup list (locally or online) and pick one; its context is a DropSearchPageModel.
    public partial class DropdownSearchPopup : CustomPopupBase
    {
        public DropdownSearchPopup()
        {
            InitializeComponent();
        }
    }
}
