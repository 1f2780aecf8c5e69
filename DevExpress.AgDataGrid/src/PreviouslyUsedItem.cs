/*
 * Pairs an owner with a value so the two can be compared as one key.
 */
using System;
using DevExpress.Data.Filtering;

namespace DevExpress.AgDataGrid {
    public class PreviouslyUsedItem {
        public PreviouslyUsedItem(object owner, object value) {
            Owner = owner;
            Value = value;
        }
        public object Owner { get; private set; }
        public object Value { get; private set; }
        /// <summary>
        /// Equal when both the owners and the values are equal; the hash XORs both hashes so equal
        /// pairs hash alike. Both properties are dereferenced, so each must be non-null.
        /// </summary>
        public override bool Equals(object obj) {
            PreviouslyUsedItem owner = obj as PreviouslyUsedItem;
            if(owner == null)
                return false;
            return owner.Owner.Equals(Owner) && owner.Value.Equals(Value);
        }
        public override int GetHashCode() {
            return Owner.GetHashCode() ^ Value.GetHashCode();
        }
    }
}
