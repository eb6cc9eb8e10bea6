// Stands in for SharePoint: a web part zone that renders the web parts declared in it, and the
// image web part.
using System.Web.UI.WebControls;

namespace Microsoft.SharePoint.WebPartPages
{
    public class WebPartZone : Panel { }

    public class ImageWebPart : Image { }
}
