/*
 * A vehicle record is kept as a SQLite table row: each plain property is a column and `Id` is the
 * key. Members marked `[Ignore]` are left out of the table. They hold related objects, lookups and
 * min/max bounds that must be filled or read elsewhere. `ToString` builds a multi-line text
 * summary from the stored columns only.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using Torretec.Interfaces;
using PropertyChanged;
using SQLite;
using System.Collections.Generic;

namespace ELSANIA.Mobile.Shared.Models.Mobile
{
  public class Vehicle : IGuidPrimaryKey, ISyncTable, INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The row key; the SQLite attribute makes `Id` the table's primary key.
    /// </summary>
    [PrimaryKey]
    public Guid Id { get; set; }
    public byte Status { get; set; }
    public DateTime Datestamp { get; set; }
    public Guid ChangedById { get; set; }
    public Guid? BodyTypeId { get; set; }
    public Guid? TransmissionTypeId { get; set; }
    public Guid? VehicleMakeId { get; set; }
    public Guid? VehicleModelId { get; set; }
    public Guid? ConditionTypeId { get; set; }
    public Guid? FuelTypeId { get; set; }
    public int? Year { get; set; }
    public string Colour { get; set; }
    public string Comments { get; set; }
    public int? Mileage { get; set; }
    public string Registration { get; set; }
    public Guid? MasterVehicleId { get; set; }
    public Guid? MainVehicleFileCabinetId { get; set; }
    public double? RetailValue { get; set; }
    public double? TradeValue { get; set; }
    public string Raw { get; set; }
    public string StatusComments { get; set; }
    public bool ServerCreated { get; set; }
    public Guid? VehicleVariantId { get; set; }
    public Guid? ReceivedFromPersonId { get; set; }

    /// <summary>
    /// Not stored, so only `ReceivedFromPersonId` survives a save and reload; this object must be
    /// attached again after loading.
    /// </summary>
    [Ignore]
    public Person ReceivedFromPerson { get; set; }

    /// <summary>
    /// These name strings are stored columns, unlike the `[Ignore]` `Lookup` properties below.
    /// `ToString` reads these names, not the `Lookup` objects.
    /// </summary>
    public string BodyType_Name { get; set; }
    public string ConditionType_Name { get; set; }
    public string FuelType_Name { get; set; }
    public string TransmissionType_Name { get; set; }
    public string VehicleMake_Name { get; set; }
    public string VehicleModel_Name { get; set; }
    public string VehicleOptions_Name { get; set; }
    public string VehicleVariant_Name { get; set; }

    public string PicturePath { get; set; }

    /// <summary>
    /// Not stored; after a load these lists stay null until something else assigns them.
    /// </summary>
    [Ignore]
    public List<VehicleFileCabinet> VehicleFileCabinets { get; set; }

    [Ignore]
    public List<VehicleOffer> VehicleOffers { get; set; }

    [Ignore]
    public Lookup BodyType { get; set; }

    [Ignore]
    public Lookup ConditionType { get; set; }

    [Ignore]
    public Lookup FuelType { get; set; }

    [Ignore]
    public Lookup TransmissionType { get; set; }

    [Ignore]
    public Lookup VehicleMake { get; set; }

    [Ignore]
    public Lookup VehicleModel { get; set; }

    [Ignore]
    public bool LoadingPicture { get; set; }

    /// <summary>
    /// The search field and the min/max bounds down to `MaxTrade` are not columns. Nothing in this
    /// class reads them.
    /// </summary>
    [Ignore]
    public string AnySearchField { get; set; }

    [Ignore]
    public int? MinYear { get; set; }

    [Ignore]
    public int? MaxYear { get; set; }

    [Ignore]
    public int? MinMileage { get; set; }

    [Ignore]
    public int? MaxMileage { get; set; }

    [Ignore]
    public int? MinRetail { get; set; }

    [Ignore]
    public int? MaxRetail { get; set; }

    [Ignore]
    public int? MinTrade { get; set; }

    [Ignore]
    public int? MaxTrade { get; set; }

    [Ignore]
    public Lookup VehicleVariant { get; set; }

    /// <summary>
    /// Each line is "Label: value", and a line is added only when its value is set: strings must be
    /// non-null and non-empty, and numbers non-null. The order is fixed, and the result is an empty
    /// string when nothing is set.
    /// </summary>
    public override string ToString()
    {
      var allText = new StringBuilder();
      if (!string.IsNullOrEmpty(VehicleMake_Name))
        allText.AppendLine("Make: " + VehicleMake_Name);
      if (!string.IsNullOrEmpty(VehicleModel_Name))
        allText.AppendLine("Model: " + VehicleModel_Name);
      if (!string.IsNullOrEmpty(VehicleVariant_Name))
        allText.AppendLine("Variant: " + VehicleVariant_Name);
      if (!string.IsNullOrEmpty(Registration))
        allText.AppendLine("Registration: " + Registration);
      // Only null is skipped, so a `Year` of 0 still prints "Year: 0".
      if (Year != null)
        allText.AppendLine("Year: " + Year);
      if (!string.IsNullOrEmpty(Colour))
        allText.AppendLine("Colour: " + Colour);
      // With a comma group separator, a mileage of 123456 gives "Mileage: 123,456".
      if (Mileage != null)
        allText.AppendLine("Mileage: " + Mileage?.ToString("#,##0"));
      // "R" is a literal prefix and decimals are rounded away, so 150000.6 prints "Retail Value: R
      // 150,001".
      if (RetailValue != null)
        allText.AppendLine("Retail Value: " + RetailValue?.ToString("R #,##0"));
      if (TradeValue != null)
        allText.AppendLine("Trade Value: " + TradeValue?.ToString("R #,##0"));
      if (!string.IsNullOrEmpty(BodyType_Name))
        allText.AppendLine("Body: " + BodyType_Name);
      if (!string.IsNullOrEmpty(ConditionType_Name))
        allText.AppendLine("Condition: " + ConditionType_Name);
      if (!string.IsNullOrEmpty(TransmissionType_Name))
        allText.AppendLine("Transmission: " + TransmissionType_Name);
      if (!string.IsNullOrEmpty(FuelType_Name))
        allText.AppendLine("Fuel: " + FuelType_Name);
      if (!string.IsNullOrEmpty(Comments))
        allText.AppendLine("Comments: " + Comments);
      return allText.ToString();
    }
  }
}
