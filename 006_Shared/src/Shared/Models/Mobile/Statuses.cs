namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    // A record's Status: 0 is active (the vehicle list archives a vehicle with 2).
    public enum Statuses : byte
    {
        Active = 0
    }

    public enum ActivityState : byte
    {
        Active = 0
    }
}
