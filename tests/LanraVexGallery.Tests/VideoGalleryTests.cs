/*
 * Checks the video gallery end to end against the shared example site, whose modules, galleries,
 * videos and settings the assertions assume. Each test fetches pages over HTTP, cuts out one
 * module with ExampleSite.Module and asserts on its markup; the paging test chains postbacks, each
 * posting the previous response's hidden fields, so its steps must run in order.
 */
namespace LanraVex.Modules.LanraVexGallery.Tests
{
    using System.IO;
    using Xunit;

    [Collection("Example site")]
    public class VideoGalleryTests
    {
        private readonly ExampleSite site;

        public VideoGalleryTests(ExampleSite site)
        {
            this.site = site;
        }

        [Fact]
        public void GalleryShowsItsVideosInTheConfiguredOrderAndPlayers()
        {
            string page = site.Get("Default.aspx");
            Assert.Contains("<link href=\"/DesktopModules/LanraVexGallery/videos//videos/LanraVexGallery_VG1/LanraVexGallery_VG1.css\" rel=\"stylesheet\"", page);
            string module = ExampleSite.Module(page, 1);
            Assert.Contains(">Sample videos</span>", module);
            // Module 1 sorts by title descending, so "Evening rain" precedes "Desert road", and
            // "City lights" lies on a later page.
            Assert.True(module.IndexOf("Evening rain") < module.IndexOf("Desert road"), "titles descending");
            Assert.DoesNotContain("City lights", module);
            // YouTube videos embed as iframes, while files under the portal folder play from an
            // absolute URL built on the request's host and port.
            Assert.Contains("<iframe width=100% height=100% src=\"//www.youtube.com/embed/ScMzIvxBSi4\"", module);
            Assert.Contains("<video class=\"VGFlowPlayer\" src=\"http://127.0.0.1:18080/Portals/0/LanraVexGallery_ID/1/VideoGallery/desert.mp4\"", module);
            Assert.Contains("clip.loop = true; clip.autoplay = cfg.playOnLoad; clip.controls = cfg.play; clip.volume = 0.5;", module);
            Assert.Contains("{ poster:'/Portals/0/LanraVexGallery_ID/1/VideoGallery/poster.png','playOnLoad':false, 'play':true }", module);

            string plain = ExampleSite.Module(page, 3);
            // Module 3 orders by position ascending, and "Beach walk" falls outside its first
            // page.
            Assert.True(plain.IndexOf("aqz-KE-bpKQ") < plain.IndexOf("<video class=\"VGPlayer\" src=\"http://127.0.0.1:18080/Portals/0/LanraVexGallery_ID/1/VideoGallery/beach.mp4\""), "position ascending");
            Assert.DoesNotContain("Beach walk", plain);

            // An iPhone user agent switches the file player to the HTML5 class while YouTube
            // embeds stay the same.
            string iphone = ExampleSite.Module(site.Get("Default.aspx", "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X)"), 1);
            Assert.Contains("<video class=\"VGHtml5Player\" src=\"http://127.0.0.1:18080/Portals/0/LanraVexGallery_ID/1/VideoGallery/desert.mp4\"", iphone);
            Assert.DoesNotContain("VGFlowPlayer", iphone);
            Assert.Contains("www.youtube.com/embed/ScMzIvxBSi4", iphone);

            // Accept-Language de-DE selects the German gallery title.
            Assert.Contains(">Beispielvideos</span>", ExampleSite.Module(site.Get("Default.aspx", null, "de-DE"), 1));
        }

        [Fact]
        public void PrevNextAndPagerMoveBetweenPages()
        {
            string page = site.Get("Default.aspx");
            // On the first page Prev renders disabled, without an href; module 2 renders no Next
            // button and module 3 no pager.
            Assert.Contains("<a id=\"ctr1_btnVGPrev\" class=\"aspNetDisabled VGPrev\">", page);
            Assert.DoesNotContain("btnVGNext", ExampleSite.Module(page, 2));
            Assert.DoesNotContain("gvVGalPagination", ExampleSite.Module(page, 3));

            page = site.PostBack("Default.aspx", page, "ctr1$btnVGNext");
            string module = ExampleSite.Module(page, 1);
            Assert.Contains("City lights", module);
            Assert.Contains("Beach walk", module);
            Assert.Contains("href=\"javascript:__doPostBack(&#39;ctr1$btnVGPrev&#39;", module);

            page = site.PostBack("Default.aspx", page, "ctr1$btnVGPrev");
            Assert.Contains("Evening rain", ExampleSite.Module(page, 1));

            // Page$3 is the pager's argument for the third page; on that last page Next renders
            // disabled.
            module = ExampleSite.Module(site.PostBack("Default.aspx", page, "ctr1$gvVGalPagination", "Page$3"), 1);
            Assert.Contains("Alpine lake", module);
            Assert.DoesNotContain("Evening rain", module);
            Assert.Contains("<a id=\"ctr1_btnVGNext\" class=\"aspNetDisabled VGNext\">", module);
        }

        [Fact]
        public void DeepLinkOpensThePageOfThatModulesMedia()
        {
            // MdID names the module and MID the media, as in the back link of the sharing test;
            // module 3 still starts at its first page.
            string page = site.Get("Default.aspx?MdID=1&MID=3");
            string module = ExampleSite.Module(page, 1);
            Assert.Contains("City lights", module);
            Assert.DoesNotContain("Evening rain", module);
            Assert.Contains("aqz-KE-bpKQ", ExampleSite.Module(page, 3));
        }

        [Fact]
        public void SharingButtonsAndMediaLinkCarryTheBackLink()
        {
            // The tabid key is dropped and the value holding javascript: is filtered out while
            // foo=bar stays; MID and MdID are appended, and the like.php href is URL-encoded.
            string module = ExampleSite.Module(site.Get("Default.aspx?tabid=1&foo=bar&x=javascript:alert(1)"), 1);
            Assert.Contains("like.php?href=http%3a%2f%2f127.0.0.1%3a18080%2fDefault.aspx%3ffoo%3dbar%26MID%3d5%26MdID%3d1", module);
            Assert.Contains("class=\"g-plusone\" data-size=\"medium\" data-href=\"http://127.0.0.1:18080/Default.aspx?foo=bar&amp;MID=5&amp;MdID=1\"", module);
            Assert.Contains("class=\"twitter-share-button\" data-url=\"http://127.0.0.1:18080/Default.aspx?foo=bar&amp;MID=5&amp;MdID=1\"", module);
            Assert.Contains("<a href=\"http://127.0.0.1:18080/Default.aspx?foo=bar&MID=5&MdID=1\">Link to this video</a>", module);
            Assert.DoesNotContain("VGShareThis", module);

            string onButton = ExampleSite.Module(site.Get("Default.aspx"), 3);
            Assert.Contains("Share this video</a>", onButton);
            Assert.Contains("<div class=\"VGSharing\" style=\"display:none\"><iframe", onButton);
            Assert.DoesNotContain("Link to this video", onButton);

            // tabid=2 serves the second portal, whose portal settings disable the sharing buttons.
            string disabled = ExampleSite.Module(site.Get("Default.aspx?tabid=2"), 5);
            Assert.Contains(">Second portal</span>", disabled);
            Assert.DoesNotContain("twitter-share-button", disabled);
            Assert.DoesNotContain("like.php", disabled);
        }

        [Fact]
        public void ArticleShowsItsLinkedGallery()
        {
            // ArticleID selects the gallery linked to module 2's article; without ArticleID,
            // module 2 shows Harbour clips too.
            Assert.Contains(">Sample videos</span>", ExampleSite.Module(site.Get("Default.aspx?ArticleID=7"), 2));
            Assert.Contains(">Harbour clips</span>", ExampleSite.Module(site.Get("Default.aspx?ArticleID=8"), 2));
            Assert.Contains(">Harbour clips</span>", ExampleSite.Module(site.Get("Default.aspx"), 2));
        }

        [Fact]
        public void LightboxShowsItsNoticeInsteadOfTheGallery()
        {
            // Module 4 uses lightbox display, so its notice replaces the gallery panel.
            string module = ExampleSite.Module(site.Get("Default.aspx"), 4);
            Assert.Contains("This gallery opens in a lightbox.", module);
            Assert.DoesNotContain("pnlVideoGallery", module);
        }

        [Fact]
        public void LoadFailureIsLoggedAndThePageStillRenders()
        {
            string log = Path.Combine(site.Root, "example", "App_Data", "EventLog.txt");
            // Only log text written after this point is checked, so entries from earlier tests or
            // runs don't count.
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            string page = site.Get("Default.aspx?ArticleID=abc");
            Assert.Contains(">Sample videos</span>", ExampleSite.Module(page, 1));
            string logged = File.ReadAllText(log).Substring((int)before);
            // A non-numeric ArticleID makes the load fail with FormatException; the entry shows
            // user -1, an anonymous visitor, and portal 0, and module 1 still renders.
            Assert.Contains("cid: 2 finalUrl: 1 user: -1 portal: 0", logged);
            Assert.Contains("FormatException", logged);
        }
    }
}
