// Stand-in for the Milestone video SDK's client side (VideoOS.Platform: items, configuration, the
// message bus and the login environment). No Milestone server can be had here: the stand-in's
// site is the list Configuration.Instance holds, and messages go to the receivers registered in
// this process. Only the members the recorder control calls are here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using VideoOS.Platform.Messaging;

namespace VideoOS.Platform
{
    public enum FolderType { No, SystemDefined, UserDefined }

    public enum Mode { ClientLive, ClientPlayback, ClientSetup, AUX }

    public static class Kind
    {
        public static readonly Guid Server = new Guid("00000000-0000-0000-0000-000000000001");
        public static readonly Guid Camera = new Guid("00000000-0000-0000-0000-000000000002");
        public static readonly Guid PlaybackController = new Guid("00000000-0000-0000-0000-000000000003");
    }

    public class ServerId
    {
        public string ServerType { get; set; }
    }

    /// <summary>Identifies an item: its server, its own id, its kind and whether it is a folder.</summary>
    public class FQID
    {
        public FQID(ServerId serverId, Guid objectId, Guid kind, FolderType folderType = FolderType.No)
        {
            ServerId = serverId;
            ObjectId = objectId;
            Kind = kind;
            FolderType = folderType;
        }

        public ServerId ServerId { get; }
        public Guid ObjectId { get; }
        public Guid Kind { get; }
        public FolderType FolderType { get; }

        public bool EqualGuids(FQID other) => other != null && other.ObjectId == ObjectId && other.Kind == Kind;
    }

    public class Item
    {
        public Item(FQID fqid, string name)
        {
            FQID = fqid;
            Name = name;
        }

        public FQID FQID { get; }
        public string Name { get; set; }
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
        public List<Item> Children { get; } = new List<Item>();
        public List<Item> Related { get; } = new List<Item>();

        public virtual List<Item> GetChildren() => Children.ToList();
        public List<Item> GetRelated() => Related.ToList();
    }

    public class ConfigItem : Item
    {
        public ConfigItem(FQID fqid, string name) : base(fqid, name) { }

        public void AddChild(Item item)
        {
            if (Children.Any(c => c.Name == item.Name))
                throw new MIPException("An item named " + item.Name + " already exists.");
            Children.Add(item);
        }

        public void RemoveChild(Item item) => Children.Remove(item);
    }

    public class MIPException : Exception
    {
        public MIPException(string message) : base(message) { }
    }

    /// <summary>The site the logged-in servers offer: top-level items, with cameras below folders.</summary>
    public class Configuration
    {
        public static Configuration Instance { get; } = new Configuration();

        public List<Item> Items { get; } = new List<Item>();

        public List<Item> GetItems() => Items.ToList();

        public List<Item> GetItemsByKind(Guid kind) => Items.Where(i => i.FQID.Kind == kind).ToList();
    }

    public delegate object MessageReceiver(Message message, FQID destination, FQID sender);

    /// <summary>The in-process message bus: a message goes to every receiver whose filter takes its id.</summary>
    public class EnvironmentManager
    {
        public static EnvironmentManager Instance { get; } = new EnvironmentManager();

        private readonly List<KeyValuePair<MessageIdFilter, MessageReceiver>> receivers = new List<KeyValuePair<MessageIdFilter, MessageReceiver>>();

        public bool TraceFunctionCalls { get; set; }

        public object RegisterReceiver(MessageReceiver receiver, MessageIdFilter filter)
        {
            var registration = new KeyValuePair<MessageIdFilter, MessageReceiver>(filter, receiver);
            receivers.Add(registration);
            return registration;
        }

        public List<object> SendMessage(Message message, FQID destination, FQID sender = null)
        {
            return receivers.Where(r => r.Key.MessageId == message.MessageId).ToList()
                .Select(r => r.Value(message, destination, sender)).Where(o => o != null).ToList();
        }

        public void ExceptionDialog(string title, Exception e) => Log(true, title, e.Message);

        public void Log(bool error, string source, string text) => Console.Error.WriteLine((error ? "error " : "") + source + ": " + text);
    }

    /// <summary>Makes the client-side controls: a playback controller id and image viewers.</summary>
    public class ClientControl
    {
        public static ClientControl Instance { get; } = new ClientControl();

        public FQID GeneratePlaybackController() => new FQID(null, Guid.NewGuid(), Kind.PlaybackController);

        public Client.ImageViewerControl GenerateImageViewerControl() => new Client.ImageViewerControl();
    }
}

namespace VideoOS.Platform.Login
{
    public static class Util
    {
        public static CredentialCache BuildCredentialCache(Uri uri, string user, string password, string authenticationType)
        {
            var cache = new CredentialCache();
            cache.Add(uri, authenticationType, new NetworkCredential(user, password));
            return cache;
        }
    }
}

namespace VideoOS.Platform.SDK
{
    /// <summary>The login environment: a server must be added before Login, as the SDK asks.</summary>
    public static class Environment
    {
        private static readonly Dictionary<Uri, CredentialCache> servers = new Dictionary<Uri, CredentialCache>();

        public static void Initialize() { }

        public static void AddServer(Uri uri, CredentialCache credentials, bool masterOnly) => servers[uri] = credentials;

        public static void Login(Uri uri, bool useCurrentWindowsCredentials)
        {
            if (!servers.ContainsKey(uri))
                throw new MIPException("Server " + uri + " was not added.");
        }
    }
}

namespace VideoOS.Platform.SDK.UI
{
    public static class Environment { public static void Initialize() { } }
}

namespace VideoOS.Platform.SDK.Export
{
    public static class Environment { public static void Initialize() { } }
}

namespace VideoOS.Platform.SDK.Platform
{
    public class PresetItem : ConfigItem
    {
        public PresetItem(Item parent, Guid id, string name) : base(new FQID(parent.FQID.ServerId, id, parent.FQID.Kind), name) { }
    }
}
