// Stand-in for the OBRETOR backend: its store of users, records per table and the lists the calls leave behind.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.Server
{
    public class User
    {
        public Guid Id { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public bool PasswordChangeRequired { get; set; }
        public JObject Person { get; set; }
    }

    public class Client
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }

    public class Mail
    {
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Date { get; set; }
    }

    public partial class Store
    {
        public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None, NullValueHandling = NullValueHandling.Ignore };

        private readonly Dictionary<string, Dictionary<Guid, JObject>> _tables = new Dictionary<string, Dictionary<Guid, JObject>>(StringComparer.OrdinalIgnoreCase);

        public object Gate { get; } = new object();
        public List<User> Users { get; private set; } = new List<User>();
        public List<Client> Clients { get; private set; } = new List<Client>();
        public List<JObject> Projects { get; private set; } = new List<JObject>();
        public List<JObject> FailedApiCalls { get; private set; } = new List<JObject>();
        public List<JObject> Devices { get; private set; } = new List<JObject>();
        public List<Mail> Outbox { get; private set; } = new List<Mail>();
        public Dictionary<string, bool> Checkouts { get; private set; } = new Dictionary<string, bool>();
        public int TokenLifetimeSeconds { get; set; } = 3600;
        public string DataFile { get; set; }

        internal byte[] Secret { get; } = RandomNumberGenerator.GetBytes(32);
        internal Dictionary<string, Guid> RefreshTokens { get; } = new Dictionary<string, Guid>();
        internal bool Dirty;

        public static string Now() => DateTime.Now.ToString("o");

        public static Guid? GuidOf(JToken record, string property)
        {
            var value = (record as JObject)?.GetValue(property, StringComparison.OrdinalIgnoreCase);
            return value != null && Guid.TryParse(value.ToString(), out var g) ? g : (Guid?)null;
        }

        public static JToken ValueOf(JObject record, string property) => record?.GetValue(property, StringComparison.OrdinalIgnoreCase);

        public JObject Get(string table, Guid id)
        {
            lock (Gate)
                return _tables.TryGetValue(table, out var rows) && rows.TryGetValue(id, out var r) ? r : null;
        }

        public List<JObject> All(string table)
        {
            lock (Gate)
                return _tables.TryGetValue(table, out var rows) ? rows.Values.ToList() : new List<JObject>();
        }

        public IEnumerable<string> Tables
        {
            get { lock (Gate) return _tables.Keys.ToList(); }
        }

        public JObject Put(string table, JObject record)
        {
            lock (Gate)
            {
                var id = GuidOf(record, "Id") ?? Guid.Empty;
                if (id == Guid.Empty)
                    id = Guid.NewGuid();
                record["Id"] = id.ToString();
                if (!_tables.TryGetValue(table, out var rows))
                    _tables[table] = rows = new Dictionary<Guid, JObject>();
                rows[id] = record;
                Dirty = true;
                return record;
            }
        }

        public bool Delete(string table, Guid id)
        {
            lock (Gate)
            {
                Dirty = true;
                return _tables.TryGetValue(table, out var rows) && rows.Remove(id);
            }
        }

        public User FindUser(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return null;
            name = name.Trim();
            lock (Gate)
                return Users.FirstOrDefault(u => string.Equals(u.UserName, name, StringComparison.OrdinalIgnoreCase) || string.Equals(u.Email, name, StringComparison.OrdinalIgnoreCase));
        }

        public User FindUser(Guid id)
        {
            lock (Gate)
                return Users.FirstOrDefault(u => u.Id == id);
        }

        public User AddUser(string userName, string password, JObject person = null, Guid? id = null)
        {
            lock (Gate)
            {
                var user = new User { Id = id ?? Guid.NewGuid(), UserName = userName, Email = userName, Password = password };
                Users.Add(user);
                AddPerson(user, person ?? new JObject());
                return user;
            }
        }

        private void AddPerson(User user, JObject person)
        {
            person["Id"] = user.Id.ToString();
            if (ValueOf(person, "Email") == null && user.Email != null)
                person["Email"] = user.Email;
            if (ValueOf(person, "Datestamp") == null)
                person["Datestamp"] = Now();
            person["ChangedById"] = user.Id.ToString();
            person["ServerCreated"] = true;
            Put("Person", person);
        }

        public void SendMail(string to, string subject, string body)
        {
            lock (Gate)
            {
                Outbox.Add(new Mail { To = to, Subject = subject, Body = body, Date = Now() });
                Dirty = true;
            }
        }

        public string EmailOf(Guid userId)
        {
            var person = Get("Person", userId);
            return ValueOf(person, "Email")?.ToString() ?? FindUser(userId)?.Email;
        }

        public JObject FindRecord(string navigation, Guid id)
        {
            lock (Gate)
            {
                var table = _tables.Keys.Where(t => navigation.EndsWith(t, StringComparison.OrdinalIgnoreCase)).OrderByDescending(t => t.Length).FirstOrDefault();
                return table == null ? null : Get(table, id);
            }
        }

        public static Store Open(string seedFile, string dataFile)
        {
            var store = new Store { DataFile = dataFile };
            var file = dataFile != null && File.Exists(dataFile) ? dataFile : seedFile;
            if (file != null)
                store.Load(File.ReadAllText(file));
            store.Dirty = false;
            return store;
        }

        public void Load(string json)
        {
            var file = JsonConvert.DeserializeObject<StoreFile>(json, JsonSettings);
            lock (Gate)
            {
                foreach (var table in file.Tables ?? new Dictionary<string, List<JObject>>())
                    foreach (var record in table.Value)
                        Put(table.Key, record);
                foreach (var user in file.Users ?? new List<User>())
                {
                    if (user.Id == Guid.Empty)
                        user.Id = Guid.NewGuid();
                    user.Email = user.Email ?? user.UserName;
                    user.UserName = user.UserName ?? user.Email;
                    Users.Add(user);
                    if (user.Person != null || Get("Person", user.Id) == null)
                        AddPerson(user, user.Person ?? new JObject());
                    user.Person = null;
                }
                Clients.AddRange(file.Clients ?? new List<Client>());
                Projects.AddRange(file.Projects ?? new List<JObject>());
                FailedApiCalls.AddRange(file.FailedApiCalls ?? new List<JObject>());
                Devices.AddRange(file.Devices ?? new List<JObject>());
                Outbox.AddRange(file.Outbox ?? new List<Mail>());
                foreach (var c in file.Checkouts ?? new Dictionary<string, bool>())
                    Checkouts[c.Key] = c.Value;
            }
        }

        public void Save()
        {
            if (DataFile == null)
                return;
            string json;
            lock (Gate)
            {
                var file = new StoreFile
                {
                    Users = Users, Clients = Clients, Projects = Projects, FailedApiCalls = FailedApiCalls, Devices = Devices, Outbox = Outbox, Checkouts = Checkouts,
                    Tables = _tables.ToDictionary(t => t.Key, t => t.Value.Values.ToList())
                };
                json = JsonConvert.SerializeObject(file, Formatting.Indented, JsonSettings);
                Dirty = false;
            }
            File.WriteAllText(DataFile + ".tmp", json);
            File.Move(DataFile + ".tmp", DataFile, true);
        }

        private class StoreFile
        {
            public List<User> Users { get; set; }
            public List<Client> Clients { get; set; }
            public List<JObject> Projects { get; set; }
            public Dictionary<string, List<JObject>> Tables { get; set; }
            public List<JObject> FailedApiCalls { get; set; }
            public List<JObject> Devices { get; set; }
            public List<Mail> Outbox { get; set; }
            public Dictionary<string, bool> Checkouts { get; set; }
        }
    }
}
