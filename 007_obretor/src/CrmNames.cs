// The server's vehicle lookups (ELSANIA.Mobile.Shared.Models.Crm) that VehicleListPageModel names for their column
// names are the app's own lookup tables.
global using VehicleBodyType = ELSANIA.Mobile.Shared.Models.Mobile.BodyType;
global using VehicleConditionType = ELSANIA.Mobile.Shared.Models.Mobile.ConditionType;
global using VehicleFuelType = ELSANIA.Mobile.Shared.Models.Mobile.FuelType;
global using VehicleTransmissionType = ELSANIA.Mobile.Shared.Models.Mobile.TransmissionType;
