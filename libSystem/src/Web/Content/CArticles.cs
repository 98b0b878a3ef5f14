/*
 * A dictionary of CArticle objects keyed by string, adding no members of its own.
 */
namespace libSystem.Web.Content
{
    public class CArticles : System.Collections.Generic.Dictionary<string, CArticle>
    {
    }
}
