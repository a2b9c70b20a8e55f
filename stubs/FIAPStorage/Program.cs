// Stand-in for the IEEE 1888 (FIAP) storage server: SOAP 1.1 dataRQ stores readings in memory, queryRQ answers from them.
using System.Xml.Linq;

// Keeps posted point values and pointSet ids in memory under one lock, shared by all requests;
// dataRQ appends to them, and queryRQ echoes the query and answers each key from them, giving the
// latest-time value for select="maximum" and a POINT_NOT_FOUND error at the first unknown id.
XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/", fiapSoap = "http://soap.fiap.org/", fiap = "http://gutp.jp/fiap/2009/11/";
var values = new Dictionary<string, List<XElement>>();
var pointSetIds = new HashSet<string>();

var app = WebApplication.Create(args);
app.MapPost("/axis2/services/FIAPStorage", async (HttpRequest request) =>
{
    var envelope = await XDocument.LoadAsync(request.Body, LoadOptions.None, default);
    var rq = envelope.Root.Element(soap + "Body").Elements().First();
    var transport = rq.Element(fiap + "transport");
    var header = new XElement(fiap + "header", new XElement(fiap + "OK"));
    XElement body = null;
    lock (values)
    {
        if (rq.Name == fiapSoap + "dataRQ")
        {
            foreach (var point in transport.Descendants(fiap + "point"))
            {
                var id = (string)point.Attribute("id");
                if (!values.ContainsKey(id)) values[id] = new List<XElement>();
                values[id].AddRange(point.Elements(fiap + "value"));
            }
            foreach (var pointSet in transport.Descendants(fiap + "pointSet"))
                pointSetIds.Add((string)pointSet.Attribute("id"));
        }
        else
        {
            var query = transport.Element(fiap + "header").Element(fiap + "query");
            header.Add(query);
            body = new XElement(fiap + "body");
            foreach (var key in query.Elements(fiap + "key"))
            {
                var id = (string)key.Attribute("id");
                if (pointSetIds.Contains(id))
                    body.Add(new XElement(fiap + "pointSet", new XAttribute("id", id)));
                else if (values.TryGetValue(id, out var stored))
                    body.Add(new XElement(fiap + "point", new XAttribute("id", id),
                        (string)key.Attribute("select") == "maximum" ? stored.MaxBy(v => (DateTimeOffset)v.Attribute("time")) : stored));
                else
                {
                    header = new XElement(fiap + "header", new XElement(fiap + "error", new XAttribute("type", "POINT_NOT_FOUND"), "id=\"" + id + "\" is not stored"));
                    body = null;
                    break;
                }
            }
        }
    }
    var answer = new XElement(soap + "Envelope", new XElement(soap + "Body",
        new XElement(fiapSoap + (rq.Name == fiapSoap + "dataRQ" ? "dataRS" : "queryRS"), new XElement(fiap + "transport", header, body))));
    return Results.Text(answer.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8");
});
app.Run();
