// Stand-in for the forum search service that frmMain reads, which can't be reached from here. It
// listens on 127.0.0.1 (port from the command line, default 8080) and answers as an HTTP proxy, so
// the program reaches it unchanged through http_proxy. It searches the posts in posts.json beside
// it for rss.search, and serves each result's link page.
using System.Text.Json;
using System.Xml.Linq;
using Microsoft.AspNetCore.Http.Extensions;

const int PageSize = 5;
var posts = JsonSerializer.Deserialize<Post[]>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "posts.json")), new JsonSerializerOptions(JsonSerializerDefaults.Web))!;
var app = WebApplication.Create();
app.Urls.Add("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8080"));

// q holds the words, every one of which a post must contain, and "order:newer", the order that is
// always kept: newest first. p is the page, from 1.
app.MapGet("/rss.search", (string? q, int? p) => {
  var words = (q ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries).Where(word => !word.StartsWith("order:"));
  var found = posts.Where(post => words.All(word => (post.Title + " " + post.Description).Contains(word, StringComparison.OrdinalIgnoreCase)))
    .OrderByDescending(post => post.Date).Skip(((p ?? 1) - 1) * PageSize).Take(PageSize);
  var channel = new XElement("channel", new XElement("title", "Search: " + q),
    found.Select(post => new XElement("item", new XElement("title", post.Title), new XElement("link", post.Link), new XElement("description", post.Description))));
  return Results.Text(new XDocument(new XElement("rss", new XAttribute("version", "2.0"), channel)).ToString(), "application/rss+xml");
});

// A link on the search site's own host gets its page that names the site and links the thread; a
// link on a forum's host gets the forum's page with the thread in its title line.
app.MapFallback((HttpRequest request) => {
  var post = posts.FirstOrDefault(post => post.Link == request.GetDisplayUrl());
  if (post == null)
    return Results.NotFound();
  var body = new Uri(post.Link).Host == "www.omgili.com"
    ? "<p>Omgili found this discussion: <a href=\"" + post.Thread + "\">" + post.Title + "</a></p>"
    : "<p>Title: <a href='" + post.Thread + "'>" + post.Title + "</a></p>";
  return Results.Content("<html><body>" + body + "</body></html>", "text/html");
});
app.Run();

record Post(DateTime Date, string Title, string Link, string Thread, string Description);
