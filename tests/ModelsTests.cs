/*
 * Checks that the Vehicle model round-trips through a throwaway SQLite file and raises
 * PropertyChanged with the property's name when PicturePath is set.
 */
using System;
using System.IO;
using ELSANIA.Mobile.Shared.Models.Mobile;
using SQLite;
using Xunit;

namespace OBRETOR.Tests
{
    public class ModelsTests
    {
        [Fact]
        public void VehicleMapsToSqliteAndNotifiesChanges()
        {
            // A new GUID file name under the temp folder gives each run its own database file,
            // which the test closes and deletes at its end.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db3");
            var db = new SQLiteConnection(path);
            db.CreateTable<Vehicle>();
            var vehicle = new Vehicle { Id = Guid.NewGuid(), Registration = "CA 123", Year = 2015 };
            db.Insert(vehicle);
            Assert.Equal("CA 123", db.Get<Vehicle>(vehicle.Id).Registration);

            string changed = null;
            // The handler keeps the last property name raised, so the assert below sees the name
            // from the PicturePath setter.
            vehicle.PropertyChanged += (s, e) => changed = e.PropertyName;
            vehicle.PicturePath = "/photos/1.jpg";
            Assert.Equal(nameof(Vehicle.PicturePath), changed);
            db.Close();
            File.Delete(path);
        }
    }
}
