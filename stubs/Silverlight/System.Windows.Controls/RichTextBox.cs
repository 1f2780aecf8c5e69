// Stand-in for what Silverlight's RichTextBox has and WPF's lacks: Blocks (the content's blocks, a
// list with an indexer and Insert, as Silverlight's collection is) and Xaml (the content as a
// Section's XAML; setting it replaces the content).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Markup;

namespace System.Windows.Controls
{
    public static class SilverlightRichTextBox
    {
        extension(RichTextBox box)
        {
            public SilverlightBlockCollection Blocks
            {
                get { return new SilverlightBlockCollection(box.Document.Blocks); }
            }

            public string Xaml
            {
                get
                {
                    Section section = new Section();
                    foreach (Block block in box.Document.Blocks.ToList())
                    {
                        section.Blocks.Add(XamlReader.Parse(XamlWriter.Save(block)) as Block);
                    }
                    // The text is WPF's XamlWriter output, so its elements and attributes follow
                    // WPF's document classes, not the Section markup that Silverlight's Xaml
                    // property gives.
                    return XamlWriter.Save(section);
                }
                set
                {
                    box.Document.Blocks.Clear();
                    Section section = (Section)XamlReader.Parse(value);
                    foreach (Block block in section.Blocks.ToList())
                    {
                        section.Blocks.Remove(block);
                        box.Document.Blocks.Add(block);
                    }
                }
            }
        }
    }

    /// <summary>A document's blocks as a list.</summary>
    public sealed class SilverlightBlockCollection : IList<Block>
    {
        readonly BlockCollection blocks;

        public SilverlightBlockCollection(BlockCollection blocks)
        {
            this.blocks = blocks;
        }

        public Block this[int index]
        {
            get { return blocks.ElementAt(index); }
            set
            {
                Block old = blocks.ElementAt(index);
                blocks.InsertBefore(old, value);
                blocks.Remove(old);
            }
        }

        public int Count { get { return blocks.Count; } }

        public bool IsReadOnly { get { return false; } }

        public void Add(Block item) { blocks.Add(item); }

        public void Insert(int index, Block item)
        {
            if (index == blocks.Count) blocks.Add(item);
            else blocks.InsertBefore(blocks.ElementAt(index), item);
        }

        public bool Remove(Block item) { return blocks.Remove(item); }

        public void RemoveAt(int index) { blocks.Remove(blocks.ElementAt(index)); }

        public void Clear() { blocks.Clear(); }

        public bool Contains(Block item) { return blocks.Contains(item); }

        public int IndexOf(Block item) { return blocks.ToList().IndexOf(item); }

        public void CopyTo(Block[] array, int arrayIndex) { blocks.CopyTo(array, arrayIndex); }

        public IEnumerator<Block> GetEnumerator() { return blocks.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
