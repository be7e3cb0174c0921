#pragma warning disable 1591

namespace OBRETOR.Droid {

    // The resource ids MainActivity names that the generated halves don't hold.
    public partial class Resource {

        public partial class Layout {

            // aapt resource value: 0x7f0b0000
            public const int Tabbar = 2131427328;

            // aapt resource value: 0x7f0b0001
            public const int Toolbar = 2131427329;
        }

        public partial class Style {

            // aapt resource value: 0x7f120000
            public const int MainTheme = 2131886080;
        }
    }
}
