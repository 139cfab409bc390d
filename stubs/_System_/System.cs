// Stand-in for the generated VL System libraries: _System_Reflection_ (the factory of the running
// program) and _System_Serialization_ (the Persistent node: a value kept in an XML file).
using VL.Core;
using VL.Lib.IO;

namespace _System_Reflection_.System.Reflection.IVLFactory.Experimental
{
    public static class _Operations_
    {
        /// <summary>The factory the program's types and serializers are registered with (whichever is current when used).</summary>
        public static global::VL.Core.IVLFactory CreateDefault() => VLFactory.Ambient;
    }
}

namespace _System_Serialization_.System.Serialization
{
    /// <summary>
    /// Keeps a value in an XML file: write (or isWriting) serializes the input to the file; read
    /// (or isReading) loads it back when the file exists. The output is the loaded value until the
    /// input changes, otherwise the input. An existing file (fileExists) is also read on the first update, so the
    /// value kept there is the output at the start.
    /// </summary>
    public class Persistent_Ordux5u8MUjPFUJ6OrYaW1 : VLObject, global::System.IDisposable
    {
        object lastInput;
        object loaded;
        bool hasLoaded;
        bool opened;

        Persistent_Ordux5u8MUjPFUJ6OrYaW1(NodeContext context) : base(context, NewIdentity()) { }

        public static Persistent_Ordux5u8MUjPFUJ6OrYaW1 Create(NodeContext nodeContext) => new Persistent_Ordux5u8MUjPFUJ6OrYaW1(nodeContext);
        public static Persistent_Ordux5u8MUjPFUJ6OrYaW1 CreateDefault() => new Persistent_Ordux5u8MUjPFUJ6OrYaW1(NodeContext.Default);

        public Persistent_Ordux5u8MUjPFUJ6OrYaW1 Update<T>(T input, Path filePath, bool write, bool read, bool fileExists, bool isWriting, bool isReading, ref T output)
        {
            if (!Equals(input, lastInput))
            {
                lastInput = input;
                hasLoaded = false;
            }
            var path = (string)filePath;
            if ((write || isWriting) && !string.IsNullOrEmpty(path))
            {
                var element = global::VL.Core.Serialization.Serialize(VLFactory.Current, input);
                new global::System.Xml.Linq.XDocument(element).Save(path);
            }
            if ((read || isReading || !opened) && fileExists && !string.IsNullOrEmpty(path))
            {
                var root = global::System.Xml.Linq.XDocument.Load(path).Root;
                loaded = global::VL.Core.Serialization.Deserialize<T>(VLFactory.Current, root);
                hasLoaded = true;
            }
            opened = true;
            output = hasLoaded ? (T)loaded : input;
            return this;
        }

        /// <summary>Nothing is held open between calls (files are written and read at once).</summary>
        public void Dispose()
        {
        }
    }
}
