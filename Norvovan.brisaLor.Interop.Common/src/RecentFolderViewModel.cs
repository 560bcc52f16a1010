/*
 * Holds six folder path strings, DataFolderRoot, DataFolderTinh, DataFolderHuyen, DataFolderXa,
 * AppDataFolderRoot and TemporaryFolderRoot, none of which is checked here.
 */
using System;

namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class RecentFolderViewModel
    {
        public String DataFolderRoot { get; set; }
        public String DataFolderTinh { get; set; }
        public String DataFolderHuyen { get; set; }
        public String DataFolderXa { get; set; }
        public String AppDataFolderRoot { get; set; }
        public string TemporaryFolderRoot { get; set; }
    }
}
