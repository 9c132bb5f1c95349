/*
 * Base form data that yields no fields and no files and binds nothing; subclasses override the two
 * virtual enumerators to supply their own content.
 */
using System.Collections.Generic;

namespace libmpv.Network.Http
{
    public abstract class AbstractFormData : IFormData
    {
        public virtual IEnumerable<KeyValuePair<string, string>> GetAllFields()
        {
            yield break;
        }

        public virtual IEnumerable<HttpPostFile> GetAllFiles()
        {
            yield break;
        }

        public void BindData(HttpClient client, HttpContext context, HttpRequestMessage requestMessage, HttpRequestContent content, string prefix, int level)
        {
        }
    }
}
