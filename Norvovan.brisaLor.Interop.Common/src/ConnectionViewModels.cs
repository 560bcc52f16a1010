using System.Collections.Generic;

namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    /// <summary>
    /// Where the map data lives: an ESRI database server or a geodatabase file; the values are
    /// those of Config.MapConnectionTypeEnum (SDE, PGB), so unset means a geodatabase file.
    /// </summary>
    public enum MapDatabaseType : byte
    {
        ESRIDatabase = 1,
        GeodatabaseFile = 0
    }

    /// <summary>
    /// Connection to the map database; for a geodatabase file Database holds the file path.
    /// MapDatabaseType holds a MapDatabaseType value.
    /// </summary>
    public class MapDatabaseConnectionViewModel
    {
        public string Server { get; set; }
        public string Database { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public byte MapDatabaseType { get; set; }
    }

    /// <summary>Several map database connections, stored together as one JSON setting.</summary>
    public class MultiMapDatabaseConnectionViewModel
    {
        public List<MapDatabaseConnectionViewModel> Connections { get; set; }
    }

    /// <summary>Connection to the file storage server; StorageType holds a FileServerTypeEnum value.</summary>
    public class StorageConnectionViewModel
    {
        public string Server { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public byte StorageType { get; set; }
    }

    /// <summary>The administrator's connection to the database server, kept in the global variables.</summary>
    public class SqlConnectionViewModel
    {
    }
}
