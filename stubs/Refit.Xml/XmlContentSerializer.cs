// Stand-in for the Refit.Xml package (not served here): sends and reads request and reply bodies as XML
// with XmlSerializer, for the clickApi repositories.
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace Refit
{
    /// <summary>
    /// Takes no XmlContentSerializerSettings, unlike Refit's own; namespaces, encoding and reader
    /// and writer options stay at XmlSerializer defaults and UTF-8.
    /// </summary>
    public class XmlContentSerializer : IHttpContentSerializer
    {
        public HttpContent ToHttpContent<T>(T item)
        {
            using var writer = new Utf8StringWriter();
            new XmlSerializer(item?.GetType() ?? typeof(T)).Serialize(writer, item);
            return new StringContent(writer.ToString(), Encoding.UTF8, "application/xml");
        }

        public async Task<T> FromHttpContentAsync<T>(HttpContent content, CancellationToken cancellationToken = default)
        {
            if (content == null)
            {
                return default;
            }

            await using var stream = await content.ReadAsStreamAsync(cancellationToken);
            return stream.CanSeek && stream.Length == 0 ? default : (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public string GetFieldNameForProperty(PropertyInfo propertyInfo)
        {
            return propertyInfo.GetCustomAttribute<XmlElementAttribute>()?.ElementName is { Length: > 0 } name ? name : propertyInfo.Name;
        }

        private sealed class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }
    }
}
