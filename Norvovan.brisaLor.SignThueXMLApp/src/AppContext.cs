using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Norvovan.brisaLor.SignThueXMLApp.Properties;
using WebSocketSharp.Server;

namespace Norvovan.brisaLor.SignThueXMLApp
{
    /// <summary>
    /// The program's life without a main window: keeps the UI thread's context for the WebSocket
    /// service, and serves ws://127.0.0.1:{Port}{ServicePath} until the program exits.
    /// </summary>
    public class AppContext : ApplicationContext
    {
        public static SynchronizationContext UiContext { get; private set; }

        readonly WebSocketServer server;

        public AppContext()
        {
            if (SynchronizationContext.Current == null)
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            UiContext = SynchronizationContext.Current;
            WebService.HttpCadasAddressDefault = Settings.Default.HttpCadasAddressDefault;
            WebService.HttpLPMAddressDefault = Settings.Default.HttpLPMAddressDefault;
            server = new WebSocketServer(System.Net.IPAddress.Loopback, Settings.Default.Port);
            server.AddWebSocketService<KySoWebsocketService>(Settings.Default.ServicePath);
            server.Start();
        }

        /// <summary>
        /// The parameters of a message's URL in order: its path segments after the host, decoded,
        /// e.g. kysothue://sign/{token}/{id}/{idChuSdThuaDat}/{isCadas}/{kySoFile}. Anything that
        /// is not an absolute URL gives null.
        /// </summary>
        public static List<string> GetParamFromUrl(string url)
        {
            Uri uri;
            if (string.IsNullOrWhiteSpace(url) || !Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri) || uri.IsFile)
                return null;
            return uri.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(HttpUtility.UrlDecode).ToList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) server.Stop();
            base.Dispose(disposing);
        }
    }
}
