// Stand-in for abbreviations.com's definitions service: answers each word with the results that words.xml holds for it.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

XElement words = XElement.Load(Path.Combine(AppContext.BaseDirectory, "words.xml"));
WebApplication app = WebApplication.Create(args);
app.MapGet("/services/v1/defs.aspx", (string word) =>
{
    XElement results = new XElement("results", words.Elements("result").Where(r => string.Equals((string)r.Element("term"), word, StringComparison.OrdinalIgnoreCase)));
    return Results.Text(results.ToString(), "text/xml");
});
app.Run();
