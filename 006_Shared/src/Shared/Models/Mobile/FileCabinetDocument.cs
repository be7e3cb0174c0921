/*
 * A document row whose image lives on disk. Only the Id, ServerCreated and the small and full-size
 * file paths are stored in SQLite, while the bytes, the parent FileCabinet and the selection flags
 * are held in memory only.
 */
using PropertyChanged;
using SQLite;
using System;
using Torretec.Interfaces;
using System.ComponentModel;

namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    /// <summary>
    /// PropertyChanged.Fody weaves setters that raise the PropertyChanged event below.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class FileCabinetDocument : ISyncTable, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        [PrimaryKey]
        public Guid Id { get; set; }
        [Ignore]
        public byte[] Data { get; set; }
        public bool ServerCreated { get; set; }
        public string SmallFilePath { get; set; }
        public string FullSizeFilePath { get; set; }

        //client side only
        [Ignore]
        public bool IsDefault { get; set; }
        [Ignore]
        public FileCabinet FileCabinet { get; set; }
        [Ignore]
        public bool IsSelected { get; set; }        
    }
}
