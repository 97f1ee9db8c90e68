/*
 * Drives ExtendedFinder end to end against LocalWeb. Each test serves canned pages for the URLs a
 * site solution fetches, runs FindByUrl, and checks the Movie left in Result, the exception
 * thrown, or the URLs requested. YouTubePage builds a watch page from stream-map entries such as
 * Sd and Hd, and Find wraps the server setup for tests that need only the result. SitePages and
 * Site turn flat key/page pairs into served dictionaries for the data-driven theory at the end.
 */
using System;
using System.Collections.Generic;
using ClipExtractor.Business.SitesParsing;
using MovieFinder;
using Xunit;

namespace Tests {
    public class MovieFinderTests {
        /// <summary>
        /// Scrambled "s" value used by Hd. The signature parameter in HdUrl holds the form the
        /// finder must turn it into.
        /// </summary>
        private const string Signature = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789ABCDEFGHIJKLMNOPQRSTUVW.";
        /// <summary>
        /// A verbatim string, so the literal backslash-u0026 stays in the page text, as inside a
        /// script string; the percent-encoded url decodes to SdUrl.
        /// </summary>
        private const string Sd = @"quality=medium\u0026url=http%3A%2F%2Fr1.example.com%2Fvideoplayback%3Fid%3D7%26itag%3D18";
        /// <summary>
        /// Carries "s=" instead of a quality field, so the finder must append the converted
        /// signature to the decoded url.
        /// </summary>
        private const string Hd = @"s=" + Signature + @"\u0026url=http%3A%2F%2Fr2.example.com%2Fvideoplayback%3Fid%3D8%26itag%3D22";
        private const string SdUrl = "http://r1.example.com/videoplayback?id=7&itag=18";
        private const string HdUrl = "http://r2.example.com/videoplayback?id=8&itag=22&signature=CDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789AUCDEFGHIJKLMNOPQRSTB";

        /// <summary>
        /// Entries are joined with commas inside a JSON string in a script. The title goes into the
        /// meta content unescaped, so callers pass HTML entities such as "&amp;amp;".
        /// </summary>
        internal static string YouTubePage(string title, params string[] streams) {
            return "<meta name=\"title\" content=\"" + title + "\">\n<script>var ytplayer = {\"args\": {\"url_encoded_fmt_stream_map\": \""
                + string.Join(",", streams) + "\"}};</script>";
        }

        /// <summary>
        /// Copies pages into a fresh LocalWeb and runs a finder that is not limited. Exceptions
        /// from FindByUrl still leave the using block, so the server is disposed before
        /// Assert.Throws sees them.
        /// </summary>
        private static Movie Find(string url, bool hd, Dictionary<string, object> pages) {
            using (LocalWeb web = new LocalWeb()) {
                foreach (KeyValuePair<string, object> page in pages) web.Pages.Add(page.Key, page.Value);
                ExtendedFinder finder = new ExtendedFinder(false, hd);
                finder.FindByUrl(url);
                return finder.Result;
            }
        }

        [Fact]
        public void FindByUrl_YouTubeWatchPage_RaisesMovieFoundWithTheClip() {
            using (LocalWeb web = new LocalWeb()) {
                web.Pages.Add("www.youtube.com/watch?v=abc", YouTubePage("Tom &amp; Jerry", Sd));
                ExtendedFinder finder = new ExtendedFinder(false, false);
                object sender = null;
                // The assert right after FindByUrl relies on MovieFound having been raised before
                // FindByUrl returns.
                finder.MovieFound += delegate(object s, EventArgs e) { sender = s; };
                finder.FindByUrl("www.youtube.com/watch?v=abc");

                Assert.Same(finder, sender);
                Assert.Equal(SdUrl, finder.Result.MovieUrl);
                // The meta title "Tom &amp; Jerry" must come back HTML-decoded.
                Assert.Equal("Tom & Jerry", finder.Result.Name);
            }
        }

        [Theory]
        [InlineData("http://www.youtube.com/watch?v=abc", false, SdUrl)]
        [InlineData("http://www.youtube.com/watch?v=abc", true, HdUrl)]
        [InlineData("http://youtu.be/abc", false, SdUrl)]
        public void YouTube_ChoosesTheFormatAndDecryptsTheSignature(string url, bool hd, string expected) {
            Movie movie = Find(url, hd, new Dictionary<string, object> {
                { url.Substring(7), YouTubePage("Clip", Sd, Hd) }
            });
            Assert.Equal(expected, movie.MovieUrl);
        }

        [Fact]
        public void YouTube_SignatureFirstInTheQuery_KeepsTheQuestionMark() {
            // Here "s" is the first parameter of the stream's own url ("v?s=...&itag=22").
            Movie movie = Find("http://www.youtube.com/watch?v=abc", true, new Dictionary<string, object> {
                { "www.youtube.com/watch?v=abc", YouTubePage("Clip", @"quality=hd720\u0026url=http%3A%2F%2Fr5.example.com%2Fv%3Fs%3D" + Signature + "%26itag%3D22") }
            });
            Assert.Equal("http://r5.example.com/v?" + HdUrl.Substring(HdUrl.IndexOf("signature=")) + "&itag=22", movie.MovieUrl);
        }

        [Fact]
        public void YouTube_WithResolutionSelector_AsksAmongTheOfferedResolutions() {
            using (LocalWeb web = new LocalWeb()) {
                web.Pages.Add("www.youtube.com/watch?v=abc", YouTubePage("Clip", Sd, Hd));
                // With a SelectResolution callback set, the finder asks it to choose instead of
                // picking from the hd flag alone.
                ExtendedFinder finder = new ExtendedFinder(false, true);
                ExtendedFinder.Resolution[] offered = null;
                ExtendedFinder.Resolution chosen = ExtendedFinder.Resolution.W1280H720;
                finder.SelectResolution = delegate(ExtendedFinder.Resolution[] resolutions) {
                    offered = resolutions;
                    return chosen;
                };
                finder.FindByUrl("http://www.youtube.com/watch?v=abc");

                // The offered array follows the order of the stream-map entries: itag 18 then itag
                // 22.
                Assert.Equal(new[] { ExtendedFinder.Resolution.W640H360, ExtendedFinder.Resolution.W1280H720 }, offered);
                Assert.Equal(HdUrl, finder.Result.MovieUrl);

                // The same finder is reused, so the callback overwrites offered and the second
                // assert sees only the second page's choices.
                web.Pages.Add("www.youtube.com/watch?v=low", YouTubePage("Clip",
                    @"quality=large\u0026url=http%3A%2F%2Fr3.example.com%2Fv%3Fitag%3D135", @"quality=small\u0026url=http%3A%2F%2Fr4.example.com%2Fv%3Fitag%3D15"));
                chosen = ExtendedFinder.Resolution.W400H226;
                finder.FindByUrl("http://www.youtube.com/watch?v=low");

                Assert.Equal(new[] { ExtendedFinder.Resolution.W854H480, ExtendedFinder.Resolution.W400H226 }, offered);
                Assert.Equal("http://r4.example.com/v?itag=15", finder.Result.MovieUrl);
            }
        }

        [Fact]
        public void FindByUrl_UnsupportedSite_ThrowsSiteIsNotSupported() {
            // No LocalWeb is set up; the host matches no solution.
            Assert.Throws<SiteIsNotSupportedException>(() => new ExtendedFinder(false, false).FindByUrl("http://example.org/video/1"));
        }

        [Fact]
        public void FindByUrl_PageWithoutClip_ThrowsMovieNotFound() {
            // The page is served, but it has no player markup to read.
            Assert.Throws<MovieNotFoundException>(() => Find("http://vimeo.com/123", false,
                new Dictionary<string, object> { { "vimeo.com/123", "<html>no player here</html>" } }));
        }

        [Fact]
        public void FindByUrl_LimitedVersion_RefusesOtherSitesThanYouTube() {
            // The first constructor argument turns on the limited mode, in which a site other than
            // YouTube raises LimitException.
            Assert.Throws<LimitException>(() => new ExtendedFinder(true, false).FindByUrl("http://vimeo.com/123"));
        }

        [Fact]
        public void Crackle_PlaylistWithoutAFileId_AsksForNoDetails() {
            using (LocalWeb web = new LocalWeb()) {
                // fpl gives a playlist id of 42 but the page has no file id. The playlist key is
                // not served, so that request gets a 404.
                web.Pages.Add("www.crackle.com/c/show", "<embed flashvars=\"fpl=42&\">");
                Assert.Throws<MovieNotFoundException>(() => new ExtendedFinder(false, false).FindByUrl("http://www.crackle.com/c/show"));
                // Requested holds the unescaped host + path form, so the test matches that exact
                // string.
                Assert.Contains("crackle.com/app/Playlist.ashx?id=42", web.Requested);
                Assert.DoesNotContain(web.Requested, url => url.Contains("VidDetails"));
            }
        }

        [Theory]
        [InlineData("http://www.metacafe.com/watch/yt-abc/clip/", SolutionsManager.SourceSites.YOUTUBE_FROM_METACAFE)]
        [InlineData("http://metacafe.com/watch/123/clip/", SolutionsManager.SourceSites.METACAFE)]
        [InlineData("http://youtu.be/abc", SolutionsManager.SourceSites.YOUTUBE)]
        [InlineData("https://youtube.com/watch?v=abc", SolutionsManager.SourceSites.YOUTUBE)]
        [InlineData("http://www.dailymotion.com/video/x3nptw_clip", SolutionsManager.SourceSites.DAILYMOTION)]
        public void ChooseSolution_TakesTheFirstMatchingSite(string url, SolutionsManager.SourceSites site) {
            // The Id of the chosen solution equals the enum's integer value. The "yt-" Metacafe
            // URL must map to YOUTUBE_FROM_METACAFE rather than plain METACAFE, and https also
            // maps to YouTube.
            Assert.Equal((int)site, new ExtendedFinder(false, false).ChooseSolution(url).Id);
        }

        [Fact]
        public void YouTubeFromMetacafe_FindsTheClipOnYouTube() {
            // Only the YouTube watch page for the id after "yt-" is served, so the result proves
            // the finder fetched it there.
            Movie movie = Find("http://www.metacafe.com/watch/yt-abc/clip/", false, new Dictionary<string, object> {
                { "www.youtube.com/watch?v=abc", YouTubePage("From Metacafe", Sd) }
            });
            Assert.Equal(SdUrl, movie.MovieUrl);
            Assert.Equal("From Metacafe", movie.Name);
        }

        /// <summary>
        /// Each row holds the input URL, the expected MovieUrl, the expected Name, and the pages to
        /// serve.
        /// </summary>
        public static IEnumerable<object[]> SitePages() {
            // The expected URL joins the mediaURL from the URL-encoded flashvars JSON with its key
            // as a __gda__ parameter: "mc.mp4" and "k1" give "mc.mp4?__gda__=k1".
            yield return Site("http://www.metacafe.com/watch/123/clip/", "http://cdn.example.com/mc.mp4?__gda__=k1", "Metacafe clip",
                "www.metacafe.com/watch/123/clip/", "<param name=\"flashvars\" value=\"title=Metacafe%20clip&mediaData=%7B%22mediaURL%22%3A%22http%3A%5C%2F%5C%2Fcdn.example.com%5C%2Fmc.mp4%22%2C%22key%22%3A%22k1%22%7D\">");
            // Both hqURL and sdURL are present; with hd false the sdURL is expected.
            yield return Site("http://www.dailymotion.com/video/x3nptw_clip", "http://cdn.example.com/sd.mp4", "Dm clip",
                "www.dailymotion.com/video/x3nptw_clip", "var flashvars = {\"hqURL\":\"http:\\/\\/cdn.example.com\\/hq.mp4\",\"sdURL\":\"http:\\/\\/cdn.example.com\\/sd.mp4\",\"videoTitle\":\"Dm clip\"};");
            // The served key shows that the swf form is resolved to the plain video page for
            // videoId x3nptw, not for relatedvideoId.
            yield return Site("http://www.dailymotion.com/swf?relatedvideoId=x1&videoId=x3nptw", "http://cdn.example.com/sd.mp4", "Dm clip",
                "www.dailymotion.com/video/x3nptw", "var flashvars = {\"sdURL\":\"http:\\/\\/cdn.example.com\\/sd.mp4\",\"videoTitle\":\"Dm clip\"};");
            // The config's signature and timestamp fill the play_redirect query with quality=sd.
            // That entry answers 302, and the expected MovieUrl is its redirect target.
            yield return Site("http://vimeo.com/123", "http://cdn.example.com/vimeo.mp4", "Vimeo clip",
                "vimeo.com/123", "{config:{\"video\":{\"id\":123,\"title\":\"Vimeo clip\"},\"signature\":\"s1\",\"timestamp\":99,\"files\":{\"h264\":[\"sd\",\"hd\"]}}};",
                "player.vimeo.com/play_redirect?clip_id=123&sig=s1&time=99&quality=sd&type=moogaloop_local&embed_location=", "redirect:http://cdn.example.com/vimeo.mp4");
            // The wildcard key serves docinfo for any query. The videoUrl value is percent-decoded
            // and cut at the escaped ampersand.
            yield return Site("http://video.google.com/videoplay?docid=42", "http://cdn.example.com/g.flv", "Google clip",
                "video.google.com/docinfo?*", "{\"Title\":\"Google clip\",\"Description\":\"d\",\"x\":\"videoUrl=http%3A%2F%2Fcdn.example.com%2Fg.flv\\u0026\"}");
            // Two fetches are served: the page's /rss/flash/77 link, then that RSS feed. With hd
            // false the "Blip SD" content is expected over the HD one.
            yield return Site("http://blip.tv/show/1", "http://cdn.example.com/blip-sd.flv", "Blip clip",
                "blip.tv/show/1", "<a href=\"/rss/flash/77\">rss</a>",
                "blip.tv/rss/flash/77", "<rss xmlns:media=\"urn:m\" xmlns:blip=\"urn:b\"><channel><item><media:title>Blip clip</media:title>"
                + "<media:content url=\"http://cdn.example.com/blip-hd.flv\" blip:role=\"Blip HD 720\"/><media:content url=\"http://cdn.example.com/blip-sd.flv\" blip:role=\"Blip SD\"/></item></channel></rss>");
            // The expected URL is sGlobalFileName + ".flv" + "?" + the icon token, and the title
            // loses its trailing " Video".
            yield return Site("http://www.break.com/index/clip.html", "http://media.example.com/clip.flv?token", "Break clip",
                "www.break.com/index/clip.html", "<title>Break clip Video</title><script>sGlobalFileName = 'http://media.example.com/clip'; var videoPath = sGlobalFileName + '.flv'; flashVars.icon = \"token\";</script>");
            // clip_id 5 from the embed src selects the moogaloop/video/5 XML, which supplies both
            // file and caption.
            yield return Site("http://www.collegehumor.com/video/5/clip", "http://cdn.example.com/ch.flv", "CH clip",
                "www.collegehumor.com/video/5/clip", "<embed src=\"http://www.collegehumor.com/moogaloop/moogaloop.swf?clip_id=5&fullscreen=1\">",
                "www.collegehumor.com/moogaloop/video/5", "<videos><video><file>http://cdn.example.com/ch.flv</file><caption>CH clip</caption></video></videos>");
            // Only the details page is served, keyed by the id at the end of the input URL. The
            // expected URL places its p attribute "p/" under the media host, followed by
            // "c400.flv".
            yield return Site("http://www.crackle.com/c/show/1234567", "http://media01.crackle.com/p/c400.flv", "Crackle clip",
                "crackle.com/App/VidDetails.ashx?flags=-1&id=1234567", "<?xml version=\"1.0\"?><i m=\"0\" p=\"p/\" t=\"Crackle clip\" d=\"d\"/>");
            // The watch page is empty, so both URL and title come from the RSS feed keyed by
            // videoID, with an empty cb parameter.
            yield return Site("http://www.myspace.com/video/vids/46912117", "http://cdn.example.com/ms.flv", "MySpace clip",
                "www.myspace.com/video/vids/46912117", "<html/>",
                "mediaservices.myspace.com/services/rss.ashx?cb=&type=video&videoID=46912117",
                "<rss xmlns:media=\"urn:m\"><channel><item><title>MySpace clip</title><media:content url=\"http://cdn.example.com/ms.flv\"/></item></channel></rss>");
            // The expected URL is computed from the k1, k2, un and s flashvars; the name shows "+"
            // decoded to a space.
            yield return Site("http://www.megavideo.com/?v=AB12", "http://www12.megavideo.com/files/13a298b1ad26fcdf5afcdaa6bcfa94c8/", "Mega clip",
                "www.megavideo.com/?v=AB12", "flashvars.k1 = \"1234\";\nflashvars.k2 = \"5678\";\nflashvars.un = \"0123456789abcdef0123456789abcdef\";\n"
                + "flashvars.s = \"12\";\nflashvars.title = \"Mega+clip\";\nflashvars.description = \"d\";");
            yield return Site("http://www.ianand.tv/video/1", "http://cdn.example.com/ia.flv", "Ianand clip",
                "www.ianand.tv/video/1", "<title>Ianand clip</title><embed flashvars=\"file=http://cdn.example.com/ia.flv\">");
            // ifilmId 123 from the page link feeds two requests: mediagen supplies the src and
            // config supplies the title.
            yield return Site("http://www.spike.com/video/clip/123", "http://cdn.example.com/spike.flv", "Spike clip",
                "www.spike.com/video/clip/123", "<a href=\"?ifilmId=123\">",
                "www.spike.com/ui/xml/mediaplayer/mediagen.groovy?videoId=123", "<package><video><item><rendition><src>http://cdn.example.com/spike.flv</src></rendition></item></video></package>",
                "www.spike.com/ui/xml/mediaplayer/config.groovy?ifilmId=123", "<configuration><gui><share><embed><title>Spike clip</title></embed></share></gui></configuration>");
            // The handlers wildcard serves the feed for any query. The mediapath host differs from
            // the expected one, so the solution must replace the host.
            yield return Site("http://videos.streetfire.net/video/clip.htm", "http://cdn.sfstatic.com/sf.flv", "SF clip",
                "videos.streetfire.net/video/clip.htm", "<param value=\"video=v1&amp;a=b\">",
                "videos.streetfire.net/handlers/*", "<rss xmlns:sf=\"urn:s\" xmlns:media=\"urn:m\"><item><sf:mediapath>http://cdn.streetfire.net/sf.flv</sf:mediapath>"
                + "<media:title>SF clip</media:title><media:description>d</media:description></item></rss>");
            // og:title gives the name. The player XML key "abc" is the lowercase of v=AbC.
            yield return Site("http://www.tangle.com/view_video?v=AbC", "http://cdn.example.com/tangle.flv", "Tangle clip",
                "www.tangle.com/view_video?v=AbC", "<meta property=\"og:title\" content=\"Tangle clip\" /><meta property=\"og:description\" content=\"d\" />",
                "www.godtube.com/resource/mediaplayer/abc.xml", "<playlist><file>http://cdn.example.com/tangle.flv</file></playlist>");
            // An extra query parameter after v must not change the id used for the player XML.
            yield return Site("http://www.tangle.com/view_video?v=AbC&ref=1", "http://cdn.example.com/tangle.flv", "Tangle clip",
                "www.tangle.com/view_video?v=AbC&ref=1", "<meta property=\"og:title\" content=\"Tangle clip\" />",
                "www.godtube.com/resource/mediaplayer/abc.xml", "<playlist><file>http://cdn.example.com/tangle.flv</file></playlist>");
            // With no title on the page the name is "unknown", and the find_video answer's
            // filename is appended to swfURL.
            yield return Site("http://www.xtube.com/watch.php?v=1", "http://cdn.example.com/swf/xt.flv", "unknown",
                "www.xtube.com/watch.php?v=1", "so_s.addVariable(\"user_id\", \"u1\");so_s.addVariable(\"clip_id\", \"c1\");"
                + "so_s.addVariable(\"video_id\", \"v1\");so_s.addVariable(\"swfURL\", \"http://cdn.example.com/swf\");",
                "video2.xtube.com/find_video.php", "&filename=/xt.flv");
            // flv_url is percent-decoded and ends at "&amp;"; the name is the title text before
            // its " - " suffix.
            yield return Site("http://www.xvideos.com/video1/clip", "http://cdn.example.com/xv.flv", "XV clip",
                "www.xvideos.com/video1/clip", "<title>XV clip - XVIDEOS.COM</title><embed flashvars=\"flv_url=http%3A%2F%2Fcdn.example.com%2Fxv.flv&amp;x=1\">");
            // %26 inside video_url must decode to "&", and the name is the description text before
            // ". Watch".
            yield return Site("http://www.youporn.com/watch/1/clip/", "http://cdn.example.com/yp.mp4?a=1&b=2", "YP clip",
                "www.youporn.com/watch/1/clip/", "<meta name=\"description\" content=\"YP clip. Watch Free Porn videos\" /><script>'video_url' : 'http://cdn.example.com/yp.mp4?a=1%26b=2'</script>");
            // mp4_url is taken from between the other flashvars and percent-decoded; the name
            // comes from the h1.
            yield return Site("http://www.redtube.com/1", "http://cdn.example.com/rt.mp4", "RT clip",
                "www.redtube.com/1", "<h1 class=\"videoTitle\">RT clip</h1><script>so.addParam(\"flashvars\",\"a=1&mp4_url=http%3A%2F%2Fcdn.example.com%2Frt.mp4&b=2\", 1);</script>");
            yield return Site("http://www.yuvutu.com/video/1", "http://cdn.example.com/yv.flv", "YuVuTu clip",
                "www.yuvutu.com/video/1", "<title>YuVuTu clip</title><embed flashvars=\"a=1&file=http://cdn.example.com/yv.flv\">");
        }

        /// <summary>
        /// pages alternates key and page, so it needs an even length; a repeated key throws from
        /// Dictionary.Add.
        /// </summary>
        private static object[] Site(string url, string movieUrl, string name, params string[] pages) {
            Dictionary<string, object> served = new Dictionary<string, object>();
            for (int i = 0; i < pages.Length; i += 2) served.Add(pages[i], pages[i + 1]);
            return new object[] { url, movieUrl, name, served };
        }

        [Theory]
        [MemberData(nameof(SitePages))]
        public void EachSolution_TurnsItsPageIntoTheClip(string url, string movieUrl, string name, Dictionary<string, object> pages) {
            // Every row runs with hd false, so the SD choice is the one expected where a site
            // offers both.
            Movie movie = Find(url, false, pages);
            Assert.Equal(movieUrl, movie.MovieUrl);
            Assert.Equal(name, movie.Name);
        }
    }
}
