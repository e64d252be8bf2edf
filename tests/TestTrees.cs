using System;
using System.IO;
using Com.HP.HPXML;

namespace Tests
{
    /// <summary>
    /// A tree class as the library's callers write them.
    /// </summary>
    public class TestTree : XmlDataModel
    {
        public string Name;
        public int Count;

        public override string TreeUri
        {
            get { return "/Test/TestTree.xml"; }
        }
    }

    public class OtherTree : XmlDataModel
    {
        public string Name;

        public override string TreeUri
        {
            get { return "/Test/OtherTree.xml"; }
        }
    }

    public class MissingTree : XmlDataModel
    {
        public override string TreeUri
        {
            get { return "/Test/MissingTree.xml"; }
        }
    }

    /// <summary>
    /// A tree that XmlSerializer can't reflect: it has a public field of an interface type.
    /// </summary>
    public class UnreflectableTree : XmlDataModel
    {
        public IDisposable Resource;

        public override string TreeUri
        {
            get { return "/Test/UnreflectableTree.xml"; }
        }
    }

    /// <summary>
    /// A temporary folder holding TestTree and OtherTree files.
    /// </summary>
    public sealed class TreeFolder : IDisposable
    {
        public const string TestTreeXml = "<TestTree><Name>first</Name><Count>1</Count></TestTree>";

        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());

        public TreeFolder()
        {
            Directory.CreateDirectory(System.IO.Path.Combine(Path, "Test"));
            Write("/Test/TestTree.xml", TestTreeXml);
            Write("/Test/OtherTree.xml", "<OtherTree><Name>other</Name></OtherTree>");
        }

        public string FileOf(string uri)
        {
            return System.IO.Path.Combine(Path, uri.TrimStart('/'));
        }

        public void Write(string uri, string xml)
        {
            File.WriteAllText(FileOf(uri), xml);
        }

        public void Dispose()
        {
            Directory.Delete(Path, true);
        }
    }
}
