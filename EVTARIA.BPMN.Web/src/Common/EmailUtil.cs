/*
 * Queues notification mails for activity actors and sends them one at a time on a background
 * thread over SMTP, using sender and server settings read once from the Sys_Profile rows with
 * GroupID 2 and cached in a static field. The internal Send validates each actor's address,
 * enqueues it and starts a worker only when none is running. SendEamil drains the queue and clears
 * the running flag when the queue is empty. The queue and the flag are shared between callers and
 * the worker and are guarded by one lock. TestEamilSetting reloads the settings and sends one mail
 * directly, bypassing the queue.
 */
using System.Net.Mail;
using EVTARIA.BPMN.Web.EntityDataModel;
using System.Linq;
using log4net;

namespace EVTARIA.BPMN.Web.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Text;
    using EVTARIA.BPMN.Web.EntityDataModel.OtherEntity;

    public class EmailUtil
    {
        class Email
        {
            /// <summary>
            /// Mapped to mail priority in the private Send: 1 gives Low, 2 gives Normal, and any
            /// other value, including the 0 used by the test mail, gives High.
            /// </summary>
            public Int32 Importance
            {
                get;
                set;
            }

            public string Subject
            {
                get;
                set;
            }

            public string Content
            {
                get;
                set;
            }

            public string To
            {
                get;
                set;
            }
        }

        class EmailSetting
        {
            public string Sender
            {
                get;
                set;
            }

            public string SenderAddress
            {
                get;
                set;
            }

            public string SMTP
            {
                get;
                set;
            }

            public string UserName
            {
                get;
                set;
            }

            public string Password
            {
                get;
                set;
            }

            public bool EnableSsl
            {
                get;
                set;
            }

            public bool DeleteCopy
            {
                get;
                set;
            }

            /// <summary>
            /// Password and Sender may be blank and still pass; only the address, server and user
            /// name are required.
            /// </summary>
            public bool IsSettingOk()
            {
                return (!string.IsNullOrWhiteSpace(this.SenderAddress) && !string.IsNullOrWhiteSpace(this.SMTP) && !string.IsNullOrWhiteSpace(this.UserName));
            }
        }

        /// <summary>
        /// Filled by the internal Send and emptied by the worker thread, so every access goes
        /// through _lock.
        /// </summary>
        private static Queue<Email> _msgQueue = new Queue<Email>();
        private static object _lock = new object();
        /// <summary>
        /// Stays null until the first load; TestEamilSetting sets it back to null to force a fresh
        /// read.
        /// </summary>
        private static EmailSetting _emailSetting = null;
        /// <summary>
        /// True while a worker thread is draining the queue, which keeps a second thread from
        /// starting.
        /// </summary>
        private static bool _isSending = false;
        /// <summary>
        /// Inserted into every mail body; while it is null, string.Format writes an empty string in
        /// its place.
        /// </summary>
        internal static string LoginURL = null;

        private static  log4net.ILog _log = LogManager.GetLogger(typeof(EmailUtil));

        internal static void Send(System.Collections.Hashtable realUsers, int importance, string subject, string content)
        {
            lock (_lock)
            {
                // Loading under the lock means concurrent callers never build the cache at the
                // same time.
                LoadEmailSetting();
                if (_emailSetting.IsSettingOk())
                {
                    foreach(var u in realUsers)
                    {
                        // Each Hashtable value must be an ActivityActor, or the cast throws and no
                        // later user is queued.
                        var user = (ActivityActor)((DictionaryEntry)u).Value;
                        // Users with a blank address or one that does not match the pattern are
                        // skipped without any log entry.
                        if (!string.IsNullOrWhiteSpace(user.Email) && System.Text.RegularExpressions.Regex.IsMatch(user.Email, @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
                        {
                            _msgQueue.Enqueue(new Email()
                            {
                                Content = content,
                                To = user.Email,
                                Importance = importance,
                                Subject = subject
                            });
                        }
                    }

                    // A worker that is already running picks up the new mails, so a second thread
                    // is started only when the flag is false.
                    if (_msgQueue.Count > 0 && !_isSending)
                    {
                        _isSending = true;
                        System.Threading.Thread th = new System.Threading.Thread(SendEamil);
                        th.Start();
                    }
                }
            }
        }

        private static void Send(Email email)
        {
                MailMessage mail = new MailMessage();
                mail.To.Add(email.To);
                mail.From = new MailAddress(_emailSetting.SenderAddress, _emailSetting.Sender,Encoding.Default);
                mail.Subject = email.Subject;
                // email.Content is passed as argument 0 and LoginURL as argument 1; the appended
                // tail writes argument 1 twice, once as the end of a link target and once as its
                // text.
                mail.Body = string.Format(AppGlobalResources.MainResource.EmailUtil_1 + @"{1}"">{1}</a>", email.Content, LoginURL);
                mail.BodyEncoding = System.Text.Encoding.Default;
                mail.Priority = (email.Importance == 1 ? MailPriority.Low : (email.Importance == 2 ? MailPriority.Normal : MailPriority.High));
                mail.IsBodyHtml = true;

                // A new client is built for each mail from the cached settings, so a reload takes
                // effect on the next mail.
                SmtpClient smtpClient = new SmtpClient(_emailSetting.SMTP);
                smtpClient.UseDefaultCredentials = false;
                smtpClient.EnableSsl = _emailSetting.EnableSsl; 
                smtpClient.Credentials = new System.Net.NetworkCredential(_emailSetting.UserName, _emailSetting.Password);
                smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtpClient.Send(mail);
        }

        static private void SendEamil()
        {
            try
            {
                while (true)
                {
                    Email email;
                    // The queue is read under _lock, where Send enqueues to it. The flag is reset
                    // in the same lock as the empty check, so a mail queued after it starts a new
                    // thread.
                    lock (_lock)
                    {
                        if (_msgQueue.Count == 0)
                        {
                            _isSending = false;
                            break;
                        }
                        email = _msgQueue.Dequeue();
                    }
                    // Catching per mail keeps one failed delivery from ending the loop; the
                    // remaining queued mails are still sent.
                    try
                    {
                        Send(email);
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex);
                    }
                }
            }
            finally
            {
                // Clears the flag on any exit from the loop, including an exception, so a later
                // Send can start a new worker.
                _isSending = false;
            }

        }
        static private void LoadEmailSetting()
        {
            if (_emailSetting == null)
            {
                // A fresh EmailSetting is assigned before the rows are read, so UpdateSetting's
                // null check passes for each row.
                Entities objContext = new Entities();
                _emailSetting = new EmailSetting();
                var list = from s in objContext.Sys_Profile.Where(p => p.GroupID == 2)
                           select s;
                foreach (var s in list)
                {
                    UpdateSetting(s);
                }
            }
        }

        internal static void UpdateSetting(Sys_Profile eo)
        {
            // IDs with no case here, such as 3, are ignored. A flag counts as true only when its
            // value is exactly "1". Before the first load there is nothing to update: the load
            // reads the saved settings.
            if (_emailSetting == null) return;
            // For example, a row with ID 4 stores its value as the server name, and a row with ID
            // 7 and value "1" turns SSL on.
            switch (eo.ID)
            {
                case 1:
                    _emailSetting.Sender = eo.Value;
                    break;
                case 2:
                    _emailSetting.SenderAddress = eo.Value;
                    break;
                case 8:
                    _emailSetting.DeleteCopy = (eo.Value == "1");
                    break;
                case 4:
                    _emailSetting.SMTP = eo.Value;
                    break;
                case 5:
                    _emailSetting.UserName = eo.Value;
                    break;
                case 6:
                    _emailSetting.Password = eo.Value;
                    break;
                case 7:
                    _emailSetting.EnableSsl = (eo.Value == "1");
                    break;
            }
        }

        internal static void TestEamilSetting(string to)
        {
            try
            {
                // Clearing the cache first makes the test use the settings as currently saved
                // instead of the values held in memory.
                _emailSetting = null;
                LoadEmailSetting();
                // Sent synchronously and without the IsSettingOk check, so an incomplete setup
                // surfaces as a logged exception.
                Send(new Email() { Content = "Just a test", Importance = 0, Subject="Test", To=to });
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }
        }
    }
}
