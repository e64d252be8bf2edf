/*
 * Uses LedmObjectManager built from a folder path, so trees are read from and written to files
 * under that folder with no device in between. Each test gets a fresh TreeFolder holding TestTree
 * and OtherTree. The tests cover reads by type and by name, Change writes from an object and from
 * raw XML, all-or-nothing multi-tree reads, and the errors given for a missing file and for bad
 * XML or an unserializable type.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Com.HP.HPXML;
using Xunit;

namespace Tests
{
    public class LedmObjectManagerFileTests : IDisposable
    {
        private readonly TreeFolder _folder = new TreeFolder();
        private readonly LedmObjectManager _manager;

        public LedmObjectManagerFileTests()
        {
            _manager = new LedmObjectManager(_folder.Path, null, null);
        }

        public void Dispose()
        {
            _folder.Dispose();
        }

        [Fact]
        public void ReadsTreeByTypeAndByName()
        {
            TestTree byType = (TestTree)_manager.GetTreeObject(typeof(TestTree));
            TestTree byName = (TestTree)_manager.GetTreeObject(typeof(TestTree).AssemblyQualifiedName);

            Assert.Equal("first", byType.Name);
            Assert.Equal(1, byName.Count);
            // Reading from a file, CurrentResponse is exactly the file text, with no headers in
            // front of it.
            Assert.Equal(TreeFolder.TestTreeXml, _manager.CurrentResponse);
        }

        [Fact]
        public void WritesChangedTreeBack()
        {
            TestTree tree = (TestTree)_manager.GetTreeObject(typeof(TestTree));
            tree.Count = 7;
            _manager.SetLedmObject(tree, XmlObjectManager.SetType.Change);
            Assert.Equal(7, ((TestTree)_manager.GetTreeObject(typeof(TestTree))).Count);

            // This overload takes the type name and raw XML instead of an object, and it replaces
            // the file's content.
            _manager.SetLedmObject(typeof(TestTree).AssemblyQualifiedName, "<TestTree><Count>8</Count></TestTree>", XmlObjectManager.SetType.Change);
            Assert.Equal(8, ((TestTree)_manager.GetTreeObject(typeof(TestTree))).Count);
        }

        [Fact]
        public void GetMultipleTreeObjectsReadsAllOrFails()
        {
            ArrayList names = new ArrayList { typeof(TestTree).AssemblyQualifiedName, typeof(OtherTree).AssemblyQualifiedName };
            Hashtable objects;
            Hashtable responses;

            Assert.True(_manager.GetMultipleTreeObjects(names, out objects, out responses));
            Assert.Equal("first", ((TestTree)objects[names[0]]).Name);
            Assert.Equal("other", ((OtherTree)objects[names[1]]).Name);
            // responses uses the same keys as objects and holds each tree's raw XML.
            Assert.Equal(TreeFolder.TestTreeXml, responses[names[0]]);

            names.Add(typeof(MissingTree).AssemblyQualifiedName);
            // One missing file makes the whole call return false, even though the other two trees
            // exist.
            Assert.False(_manager.GetMultipleTreeObjects(names, out objects, out responses));
        }

        [Fact]
        public void MissingTreeFileEndsInNullTreeDataError()
        {
            // A missing file does not raise a file error; the read ends with null tree data and
            // this InvalidOperationException.
            InvalidOperationException ex = Assert.Throws<InvalidOperationException>(() => _manager.GetTreeObject(typeof(MissingTree).AssemblyQualifiedName));
            Assert.Equal("treeData parameter cannot be null", ex.Message);
        }

        [Fact]
        public void SerializationErrorsKeepTheWholeCauseChain()
        {
            // "many" is not an int, so deserializing Count fails.
            _folder.Write("/Test/TestTree.xml", "<TestTree><Count>many</Count></TestTree>");
            SerializationException read = Assert.Throws<SerializationException>(() => _manager.GetTreeObject(typeof(TestTree)));
            Assert.StartsWith("Error while deserializing object: ", read.Message);

            SerializationException write = Assert.Throws<SerializationException>(
                () => _manager.SetLedmObject(new UnreflectableTree(), XmlObjectManager.SetType.Change));
            // The interface-field cause comes from deep inside XmlSerializer, so seeing it here
            // shows the inner exceptions' messages are folded into this message.
            Assert.Contains("because it is an interface", write.Message);
        }
    }
}
