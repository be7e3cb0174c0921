/*
 * One SQLite row of app settings, keyed by a Guid Id and tied to a user through UserId.
 */
using System;
using Torretec.Interfaces;
using SQLite;

namespace MobileRepo.Models
{
    public class Settings : IGuidPrimaryKey
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public bool AutoDownloadPictures { get; set; }
        public int PageCount { get; set; }
        public Guid UserId { get; set; }
    }
}
