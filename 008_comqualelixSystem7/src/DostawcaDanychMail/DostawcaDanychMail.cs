/*
 * Sends one file by SMTP and pulls messages from a POP3 mailbox, handing each message that has
 * exactly one attachment to caller-supplied callbacks chosen by the attachment's file extension.
 * Sending builds a message whose subject and body are the same title and attaches the bytes from
 * memory. Receiving connects, authenticates and walks the messages in index order. It checks
 * senders against the configuration's sender list and lets the callbacks decide whether a message
 * is deleted or the loop stops. Steps in both directions are appended to the mail log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using MailKit.Net.Pop3;
using MimeKit;
using MimeKit.Cryptography;

namespace com.qualelix.System7.DostawcaDanychMail
{
    public class DostawcaDanychMail
    {
        /// <summary>
        /// Log entries bracket the send: ReadyToSend is written first and Sent only after Send
        /// returns, so a send that throws leaves just the first entry. The false argument marks
        /// both entries as the sending direction.
        /// </summary>
        public void WyslijMail(KonfiguracjaMail konfiguracjaMail, byte[] bajtyZalacznika, string odbiorca, string tytul, string nazwaZalacznika)
        {
            MailLog.Loguj(odbiorca, nazwaZalacznika, "ReadyToSend", false);

            var mail = new MailMessage();
            var smtpClient = new SmtpClient(konfiguracjaMail.SmtpAdresSerwera);

            mail.From = new MailAddress(konfiguracjaMail.SmtpAdresEmail);
            mail.To.Add(odbiorca);
            mail.Subject = tytul;
            mail.Body = tytul;

            smtpClient.Port = konfiguracjaMail.SmtpPortSerwera;
            smtpClient.Credentials = new System.Net.NetworkCredential(konfiguracjaMail.SmtpAdresEmail, konfiguracjaMail.Pop3Haslo);
            smtpClient.EnableSsl = konfiguracjaMail.SmtpUzywajSSL;

            // The attachment reads from this stream when Send runs, so Send has to happen inside
            // the using block; disposing the stream first would leave the attachment with nothing
            // to read.
            using (var memoryStream = new MemoryStream(bajtyZalacznika))
            {
                var attachment = new Attachment(memoryStream, nazwaZalacznika);
                mail.Attachments.Add(attachment);

                smtpClient.Send(mail);
            }

            MailLog.Loguj(odbiorca, nazwaZalacznika, "Sent", false);
        }

        /// <summary>
        /// Attachments ending in .zmx go to the confirmation callback and those ending in .zm to
        /// the order callback, and each kind has its own unauthorized-sender callback. The optional
        /// progress callback receives a whole percentage once per message.
        /// </summary>
        public void Pobierz(KonfiguracjaMail konfiguracjaMail, PrzetwarzajZalacznikZamowienia przetwarzajZalacznikZamowienia, PrzetwarzajZalacznikPotwierdzeniaZamowienia przetwarzajZalacznikPotwierdzenia, WyswietlBladAutentykacji wyswietlBladAutentykacji, DodajBladImportuOdNieutoryzowanegoNadawcy dodajBladImportuOdNieutoryzowanegoNadawcyDlaZalacznika, DodajBladImportuOdNieutoryzowanegoNadawcy dodajBladImportuOdNieutoryzowanegoNadawcyDlaPotwierzenia, PostepPrzetwarzania postepPrzetwarzania = null)
        {
            using (var pop3Client = new Pop3Client())
            {
                try
                {
                    // Accepts the server certificate only when the platform reported no SSL policy
                    // errors.
                    pop3Client.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
                    {
                        return sslPolicyErrors == SslPolicyErrors.None;
                    };

                    pop3Client.Connect(konfiguracjaMail.Pop3AdresSerwera, konfiguracjaMail.Pop3PortSerwera, konfiguracjaMail.Pop3UzywajSSL);
                    try
                    {
                        // Dropping XOAUTH2 from the offered mechanisms makes Authenticate use the
                        // mailbox name and password.
                        pop3Client.AuthenticationMechanisms.Remove("XOAUTH2");
                        pop3Client.Authenticate(konfiguracjaMail.Pop3SkrzynkaPocztowa, konfiguracjaMail.Pop3Haslo);
                    }
                    catch (Exception exception)
                    {
                        // Authentication failure goes to the callback instead of propagating; the
                        // return still runs the finally block, so the connection is closed.
                        wyswietlBladAutentykacji(exception);
                        return;
                    }

                    for (int messageNo = 0; messageNo < pop3Client.Count; messageNo++)
                    {
                        // Integer percentage after this message: with 3 messages the calls get
                        // 100*1/3=33, 66 and 100; with no messages the loop body never runs and no
                        // progress is reported.
                        if (postepPrzetwarzania != null)
                            postepPrzetwarzania((100 * (messageNo + 1)) / pop3Client.Count);

                        var message = pop3Client.GetMessage(messageNo);
                        var attachments = new List<MimePart>();
                        // Only MimePart leaves whose parent is a Multipart and that are flagged as
                        // attachments are collected, so a message whose whole body is a single
                        // non-multipart part contributes none.
                        var iterator = new MimeIterator(message);
                        while (iterator.MoveNext())
                        {
                            var parent = iterator.Parent as Multipart;
                            var part = iterator.Current as MimePart;

                            if (parent == null || part == null)
                                continue;

                            if (part.IsAttachment)
                                attachments.Add(part);
                        }

                        // Tells the callbacks this is the final message, e.g. index 2 when there
                        // are 3.
                        bool czyOstatnia = messageNo == pop3Client.Count - 1;

                        // Uses the address of the first From entry, falling back to its text form
                        // when that entry is not a single mailbox, such as a group.
                        string adresNadawcy = (message.From[0] as MailboxAddress)?.Address ?? message.From[0].ToString();

                        if (attachments.Count == 1) //TYLKO JEDNEN ZALACZNIK
                        {
                            string nazwaPliku = attachments[0].FileName ?? "";

                            // An empty sender list means no restriction; otherwise only addresses
                            // found in the list by exact string comparison are processed.
                            bool bylyOgraniczeniaNaNadawce = konfiguracjaMail.Nadawcy.Count > 0;

                            MailLog.Loguj(adresNadawcy, nazwaPliku, "Received", true);

                            // A name ending in .zmx does not end in .zm, so at most one of the two
                            // branches runs for a file.
                            if (nazwaPliku.EndsWith(".zmx"))
                            {
                                if (bylyOgraniczeniaNaNadawce && !konfiguracjaMail.Nadawcy.Contains(adresNadawcy))
                                {
                                    dodajBladImportuOdNieutoryzowanegoNadawcyDlaPotwierzenia(nazwaPliku, adresNadawcy);
                                    // A message from an unlisted sender is marked for deletion and
                                    // skipped without calling the processing callback.
                                    pop3Client.DeleteMessage(messageNo);
                                    MailLog.Loguj(adresNadawcy, nazwaPliku, "UnauthorizedSenderError", true);
                                    continue;
                                }

                                var bajtyZalacznika = DajZalacznikJakoTabliceBajtow(attachments[0]);

                                bool przetworzonoZalacznik;
                                bool przerwanaIteracjaWiadomosci;
                                bool deleteMessage;

                                // The callback reports through out flags whether the attachment
                                // was processed, whether the message should be deleted and whether
                                // to stop reading further messages; deletion is applied before the
                                // stop is honoured.
                                przetwarzajZalacznikPotwierdzenia(bajtyZalacznika, nazwaPliku, adresNadawcy, czyOstatnia, out przerwanaIteracjaWiadomosci, out deleteMessage, out przetworzonoZalacznik);
                                MailLog.Loguj(adresNadawcy, nazwaPliku, "AttachmentProcessed: " + (przetworzonoZalacznik ? "Yes" : "No"), true);

                                if (deleteMessage)
                                    pop3Client.DeleteMessage(messageNo);

                                if (przerwanaIteracjaWiadomosci)
                                {
                                    MailLog.Loguj(adresNadawcy, nazwaPliku, "ProcessingMessagesAborted", true);
                                    // Breaking here leaves the later messages untouched on the
                                    // server.
                                    break;
                                }
                            }

                            if (nazwaPliku.EndsWith(".zm"))
                            {
                                if (bylyOgraniczeniaNaNadawce && !konfiguracjaMail.Nadawcy.Contains(adresNadawcy))
                                {
                                    dodajBladImportuOdNieutoryzowanegoNadawcyDlaZalacznika(nazwaPliku, adresNadawcy);
                                    pop3Client.DeleteMessage(messageNo);
                                    MailLog.Loguj(adresNadawcy, nazwaPliku, "UnauthorizedSenderError", true);
                                    continue;
                                }

                                var bajtyZalacznika = DajZalacznikJakoTabliceBajtow(attachments[0]);

                                bool przetworzonoZalacznik;
                                bool przerwanaIteracjaWiadomosci;
                                bool deleteMessage;
                                bool zaimportowano;

                                // Same contract as the confirmation callback, plus a flag telling
                                // whether the order was imported, which this method only logs.
                                przetwarzajZalacznikZamowienia(bajtyZalacznika, nazwaPliku, adresNadawcy, czyOstatnia, out przerwanaIteracjaWiadomosci, out deleteMessage, out przetworzonoZalacznik, out zaimportowano);
                                MailLog.Loguj(adresNadawcy, nazwaPliku, "OrderSavedInDatabase: " + (zaimportowano ? "Yes" : "No"), true);
                                MailLog.Loguj(adresNadawcy, nazwaPliku, "AttachmentProcessed: " + (przetworzonoZalacznik ? "Yes" : "No"), true);
                                MailLog.Loguj(adresNadawcy, nazwaPliku, "DeleteMessage: " + (deleteMessage ? "Yes" : "No"), true);

                                if (deleteMessage)
                                    pop3Client.DeleteMessage(messageNo);

                                if (przerwanaIteracjaWiadomosci)
                                {
                                    MailLog.Loguj(adresNadawcy, nazwaPliku, "ProcessingMessagesAborted", true);
                                    break;
                                }
                            }

                            // A lone attachment with any other extension is only logged as
                            // Received; the message is neither processed nor deleted.
                            continue;
                        }

                        if (attachments.Count != 1)
                        {
                            // Messages with zero or several attachments are logged and stay in the
                            // mailbox, since nothing marks them for deletion.
                            MailLog.Loguj(adresNadawcy, "", "Received", true);
                            MailLog.Loguj(adresNadawcy, "", "IncorrectNumberOfAttachments", true);
                        }
                    }
                }
                finally
                {
                    // Disconnecting with quit set sends QUIT, which is when the POP3 server
                    // applies the deletions marked above; this also runs after an exception, so
                    // deletions marked before it are still committed.
                    if (pop3Client.IsConnected)
                        pop3Client.Disconnect(true);
                }
            }
        }

        /// <summary>
        /// DecodeTo undoes the part's transfer encoding, such as base64, so the returned array
        /// holds the file's raw bytes.
        /// </summary>
        private byte[] DajZalacznikJakoTabliceBajtow(MimePart zalacznik)
        {
            using (var memoryStream = new MemoryStream())
            {
                zalacznik.Content.DecodeTo(memoryStream);
                var bytes = memoryStream.ToArray();
                return bytes;
            }
        }
    }
}
