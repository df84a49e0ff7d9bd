/*
 * Maps each wrong word to the first error recorded for it; later errors for the same word are
 * ignored. Lookups use the exact word as key, and SyncRoot exposes the table's lock object for
 * callers, as the class takes no lock itself.
 */
using System.Collections;
using DevExpress.XtraSpellChecker.Rules;

namespace DevExpress.XtraSpellChecker.Native
{
    public class ErrorByWordCache
    {
        private Hashtable errors = new Hashtable();
        public virtual void Add(SpellCheckErrorBase error)
        {
            if (!Contains(error))
            {
                errors.Add(error.WrongWord, error);
            }
        }
        public virtual bool Contains(SpellCheckErrorBase error)
        {
            return Contains(error.WrongWord);
        }
        public virtual bool Contains(string word)
        {
            return errors.ContainsKey(word);
        }
        public virtual void Clear()
        {
            errors.Clear();
        }
        public virtual SpellCheckErrorBase this[string word]
        {
            get
            {
                // A word not in the cache yields null.
                if (!Contains(word)) return null;
                return errors[word] as SpellCheckErrorBase;
            }
        }
        public object SyncRoot
        {
            get { return errors.SyncRoot; }
        }
    }
}
