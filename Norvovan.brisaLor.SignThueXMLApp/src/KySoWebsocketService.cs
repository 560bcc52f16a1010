/*
 * Runs as a WebSocketSharp behavior that greets each client when it connects and turns each
 * incoming text message into a signing window. ShowDataForm accepts either a JSON MessageData
 * object or a raw query string, gets the parameters through AppContext.GetParamFromUrl, and picks
 * the form and its constructor arguments from the parameter count. Socket callbacks arrive off the
 * UI thread, so it posts itself to AppContext.UiContext and runs again there before any form is
 * touched.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using WebSocketSharp.Server;
using WebSocketSharp;
using Norvovan.brisaLor.SignThueXMLApp.Controls;
using Newtonsoft.Json;
using System.Web;

namespace Norvovan.brisaLor.SignThueXMLApp
{
    class KySoWebsocketService : WebSocketBehavior
    {
        protected override void OnOpen()
        {
            // Sent once per connection, before any message is handled.
            Send("Đã kết nối thành công tới Ký số service!");
        }

        protected override void OnMessage(MessageEventArgs e)
        {
            ShowDataForm(e.Data);
        }

        protected override void OnClose(CloseEventArgs e)
        {
            Console.WriteLine("Client disconnected: " + ID + ", Reason: " + e.Reason);
        }

        protected override void OnError(ErrorEventArgs e)
        {
            Console.WriteLine("Error for " + ID + ": " + e.Message);
        }

        public void ShowDataForm(string data)
        {
            // Mono clears MessageLoop when any modal dialog closes, so the UI thread is also known by its context.
            if (Application.MessageLoop || System.Threading.SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                MessageData message = null;
                // Text that is not valid JSON makes this throw; the exception is swallowed,
                // message stays null, and the whole text is then used as the query string.
                try
                {
                    message = JsonConvert.DeserializeObject<MessageData>(data);
                }
                catch { }
                var queryString = message != null ? message.LstParam : data;
                // Handle received message
                List<string> param = AppContext.GetParamFromUrl(queryString);
                // A null list or fewer than three parameters shows the format error. Counts of 3
                // and of 7 or more fall through to the last branch.
                if (param != null && param.Count >= 3)
                {
                    // Six parameters: the fourth must parse as an Int16, otherwise Convert.ToInt16
                    // throws.
                    if (param.Count == 6)//Create multiple file xml no cqt
                    {
                        // Any open form with this Name is closed first, so only the newest
                        // request's form stays open. The lookup works because each new form is
                        // given this Name right after it is built.
                        FormSignListXmlThue f = Application.OpenForms["FormSignListXmlThue"] as FormSignListXmlThue;
                        if (f != null)
                        {
                            f.Close();
                        }
                        if (message != null)
                        {
                            // The URLs from the JSON replace the process-wide defaults before the
                            // form is built. A raw query string leaves the previous values in
                            // place.
                            WebService.HttpCadasAddressDefault = message.CadasUrl;
                            WebService.HttpLPMAddressDefault = message.LpmUrl;
                        }
                        f = new FormSignListXmlThue(param[0], param[1], param[2], Convert.ToInt16(param[3]), param[4], param[5]);
                        f.Name = "FormSignListXmlThue";
                        f.Show();
                        f.FormClosed += (s, e) => { f = null; };
                    }
                    else if (param.Count == 5)
                    {
                        FormSignXmlThue f = Application.OpenForms["FormSignXmlThue"] as FormSignXmlThue;
                        if (f != null)
                        {
                            f.Close();
                        }
                        if (message != null)
                        {
                            WebService.HttpCadasAddressDefault = message.CadasUrl;
                            WebService.HttpLPMAddressDefault = message.LpmUrl;
                        }
                        f = new FormSignXmlThue(param[0], param[1], param[2], Convert.ToInt16(param[3]), Convert.ToInt16(param[4]));
                        f.Name = "FormSignXmlThue";
                        f.Show();
                        f.FormClosed += (s, e) => { f = null; };
                    }
                    else if (param.Count == 4)
                    {
                        // Unlike the six- and five-parameter branches, this one never updates the
                        // WebService addresses, even when the text came as JSON.
                        FormSignXmlThue f = Application.OpenForms["FormSignXmlThue"] as FormSignXmlThue;
                        if (f != null)
                        {
                            f.Close();
                        }
                        // Four parameters: the fifth constructor argument is fixed at 1.
                        f = new FormSignXmlThue(param[0], param[1], param[2], Convert.ToInt16(param[3]), 1);
                        f.Name = "FormSignXmlThue";
                        f.Show();
                        f.FormClosed += (s, e) => { f = null; };
                    }
                    else
                    {
                        FormSignXmlThue f = Application.OpenForms["FormSignXmlThue"] as FormSignXmlThue;
                        if (f != null)
                        {
                            f.Close();
                        }
                        // Reached with exactly three parameters, or with seven or more, in which
                        // case only the first three are used. Both numeric arguments are 1.
                        f = new FormSignXmlThue(param[0], param[1], param[2], 1, 1);
                        f.Name = "FormSignXmlThue";
                        f.Show();
                        f.FormClosed += (s, e) => { f = null; };
                    }
                }
                else
                {
                    MessageBox.Show("URL không đúng định dạng, vui lòng kiểm tra lại");
                }
            }
            else
            {
                // On a non-UI thread, the same text is posted to the captured UI context, where
                // this method runs again and the thread check above passes.
                AppContext.UiContext.Post(_ => ShowDataForm(data), null);
            }
        }
    }
}
