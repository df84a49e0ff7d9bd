/*
 * Keeps ExceptionPosition entries without duplicates, where two entries count as the same when
 * Position.Equals matches both their start and their finish. Every lookup is a linear scan.
 * SyncRoot exposes the list's lock object; no method here locks on it.
 */
using System;
using System.Collections;
using DevExpress.XtraSpellChecker.Parser;

namespace DevExpress.XtraSpellChecker.Native
{
    public class ExceptionCache
    {
        private ArrayList list = new ArrayList();
        public virtual void Add(ExceptionPosition pos) {
            if(!Contains(pos)) list.Add(pos);
        }
        public virtual int IndexOf(ExceptionPosition pos) {
            for(int i = 0; i < list.Count; i++) {
                ExceptionPosition position = (ExceptionPosition)list[i];
                if (Position.Equals(position.StartPosition, pos.StartPosition) && Position.Equals(position.FinishPosition, pos.FinishPosition)) return i;
            }
            return -1;
        }
        public virtual bool Contains(ExceptionPosition pos) {
            return IndexOf(pos) != -1;
        }
        public virtual void Remove(ExceptionPosition pos) {
            int index = IndexOf(pos);
            if(index != -1) list.RemoveAt(index);
        }
        public virtual void Clear() {
            list.Clear();
        }
        /// <summary>
        /// Replaces this cache's contents with the other's; passing the cache itself leaves it
        /// empty, since Clear runs first.
        /// </summary>
        public virtual void CopyFrom(ExceptionCache cache) {
            Clear();
            list.AddRange(cache.list);
        }
        public object SyncRoot { get { return list.SyncRoot; } }
    }
}
