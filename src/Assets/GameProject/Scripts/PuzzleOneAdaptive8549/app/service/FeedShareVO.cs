/// <summary>
/// Holds the link, title, caption, description and picture for a feed share; the constructor gives
/// each property a fixed default value, which callers can overwrite through the setters.
/// </summary>
public class FeedShareVO
{
    public FeedShareVO()
    {
        Link = "http://wwwgoogle.com";
        Title = "Title";
        Caption = "Caption";
        Description = "Description";
        Picture = "http://i.forbesimg.com/media/lists/companies/google_416x416.jpg";
    }


    public string Link { get; set; }
    public string Title { get; set; }
    public string Caption { get; set; }
    public string Description { get; set; }
    public string Picture { get; set; }
}
