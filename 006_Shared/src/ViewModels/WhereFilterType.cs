namespace MobileRepo.ViewModels
{
    // How a filter joins the others (PropertyFilters.WhereFilterType): Equals filters must all hold, and of the
    // Contains filters one must.
    public static class WhereFilterType
    {
        public new const int Equals = 1;
        public const int Contains = 2;
    }

    public enum WhereFilterTypes : byte
    {
        Text,
        Number
    }
}
