// Stand-in for the phone attached to the PC (a device). A virtual phone is a folder in the phones
// folder: its phone book is phonebook.txt (a "name<TAB>number" line a contact), the messages sent
// to it are appended to sent.txt, and each file put in its inbox folder (first line the sender's
// number, the rest the text) arrives as a received SMS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace VirtualPhone
{
    public class ReceivedSms
    {
        public ReceivedSms(string number, string text)
        {
            Number = number;
            Text = text;
        }

        public string Number { get; private set; }
        public string Text { get; private set; }
    }

    public class Phone
    {
        private readonly string folder;

        public Phone(string folder)
        {
            this.folder = folder;
        }

        /// <summary>
        /// The phones attached now: one a folder in the phones folder, by name.
        /// </summary>
        public static List<Phone> Scan(string phonesFolder)
        {
            if (!Directory.Exists(phonesFolder))
            {
                return new List<Phone>();
            }
            return Directory.GetDirectories(phonesFolder).OrderBy(d => d, StringComparer.Ordinal).Select(d => new Phone(d)).ToList();
        }

        public string Name
        {
            get { return Path.GetFileName(folder); }
        }

        public bool IsAttached
        {
            get { return Directory.Exists(folder); }
        }

        public List<KeyValuePair<string, string>> ReadPhoneBook()
        {
            string path = Path.Combine(folder, "phonebook.txt");
            if (!File.Exists(path))
            {
                return new List<KeyValuePair<string, string>>();
            }
            return File.ReadAllLines(path).Where(l => l.Contains('\t'))
                .Select(l => new KeyValuePair<string, string>(l.Substring(0, l.IndexOf('\t')), l.Substring(l.IndexOf('\t') + 1)))
                .ToList();
        }

        public void WritePhoneBook(IEnumerable<KeyValuePair<string, string>> contacts)
        {
            File.WriteAllLines(Path.Combine(folder, "phonebook.txt"), contacts.Select(c => c.Key + "\t" + c.Value));
        }

        /// <summary>
        /// Sends a text: it fails when the phone is no longer attached or the number has no digit.
        /// </summary>
        public bool SendSms(string number, string text)
        {
            if (!IsAttached || !number.Any(char.IsDigit))
            {
                return false;
            }
            File.AppendAllText(Path.Combine(folder, "sent.txt"),
                DateTime.Now.ToString("s") + "\t" + number + "\t" + text.Replace("\r", "").Replace("\n", "\\n") + Environment.NewLine);
            return true;
        }

        /// <summary>
        /// The messages that arrived in the inbox since the last call, oldest first; each is taken
        /// out of the inbox.
        /// </summary>
        public List<ReceivedSms> ReadInbox()
        {
            List<ReceivedSms> received = new List<ReceivedSms>();
            string inbox = Path.Combine(folder, "inbox");
            if (!Directory.Exists(inbox))
            {
                return received;
            }
            foreach (FileInfo file in new DirectoryInfo(inbox).GetFiles().OrderBy(f => f.LastWriteTimeUtc))
            {
                string content = File.ReadAllText(file.FullName);
                int lineEnd = content.IndexOf('\n');
                string number = (lineEnd < 0 ? content : content.Substring(0, lineEnd)).Trim();
                received.Add(new ReceivedSms(number, lineEnd < 0 ? "" : content.Substring(lineEnd + 1).TrimEnd('\r', '\n')));
                file.Delete();
            }
            return received;
        }
    }
}
