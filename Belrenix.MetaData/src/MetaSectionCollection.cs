/*
 * Keeps a form's sections, keyed by section code, in their stored order. It answers navigation
 * questions over them: the first and last visible section, the number of visible sections, and the
 * codes before and after a given section.
 */
namespace Belrenix.MetaData
{
    public class MetaSectionCollection : InternalCollection<long, MetaSection>
    {
        private MetaForm _parent;

        internal MetaSectionCollection(MetaForm parent)
        {
            this._parent = parent;
        }

        public long LastVisible
        {
            get
            {
                // The search never tests index 0, so it falls back to the first section when no
                // other section is visible.
                int index = Count - 1;
                while (index > 0 && !GetIndexValue(index).Visible)
                    index--;

                return GetIndexKey(index);
            }
        }

        public int CountVisible
        {
            get
            {
                int count = 0;
                foreach (MetaSection section in this)
                {
                    if (section.Visible)
                        count++;
                }
                return count;
            }
        }

        public long FirstVisible
        {
            get
            {
                int index = 0;
                // Stops at the last index without testing it, so the last section is returned when
                // none are visible.
                while (index < Count - 1 && !GetIndexValue(index).Visible)
                    index++;

                return GetIndexKey(index);
            }
        }

        public long GetNextCode(long code)
        {
            // Returns -1 when the given code is the last one; for codes 10, 20 and 30, the next of
            // 30 is -1 and the next of 10 is 20.
            int index = this.FindKeyIndex(code) + 1;

            if (index < this.Count)
                return this.GetIndexKey(index);
            else
                return -1;
        }

        public long GetPrevCode(long code)
        {
            // Mirrors GetNextCode and gives -1 for the first section.
            int index = this.FindKeyIndex(code) - 1;

            if (index >= 0)
                return this.GetIndexKey(index);
            else
                return -1;
        }
    }
}
