/*
 * Adds a parse step to the keyword list that subclasses must provide, and gives them ERROR (-1) to
 * use as a return value.
 */
namespace libSystem.Utils.Keywords2
{
    public abstract class CKeywordsWithParser : CKeywordList
    {
        protected const int ERROR = -1;
        public abstract int iParse();
        public CKeywordsWithParser(string a_sRootKeyword) : base(a_sRootKeyword) { }
    }
}
