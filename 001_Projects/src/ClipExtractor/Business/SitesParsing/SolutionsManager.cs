/*
 * Builds the list of supported sites, each with its enum value as Id, a display name and an
 * anchored URL pattern, and finds a site's entry by its enum value. GetAllSolutions makes a new
 * list of new SiteSolution objects on each call, so changes made to a returned solution, such as
 * added cookies or parameters, are not seen by later calls. GetSolution goes through that same
 * list, so the two always agree on Ids and patterns.
 */
using System.Collections.Generic;
using ClipExtractor.Shared.Data;

namespace ClipExtractor.Business.SitesParsing {
    /// <summary>
    /// The supported sites and the URL patterns that pick their solutions.
    /// </summary>
    public static class SolutionsManager {
        /// <summary>
        /// Numbering starts at 1 and the rest follow in order (YOUTUBE_FROM_METACAFE is 2, YUVUTU
        /// is 21), so inserting or reordering members changes the Ids the solutions carry; 0
        /// belongs to no site.
        /// </summary>
        public enum SourceSites {
            YOUTUBE = 1,
            YOUTUBE_FROM_METACAFE,
            METACAFE,
            DAILYMOTION,
            VIMEO,
            GOOGLEVIDEO,
            BLIPTV,
            BREAK,
            COLLEGEHUMOR,
            CRACKLE,
            MYSPACE,
            MEGAVIDEO,
            IAND,
            SPIKE,
            STREETFIRE,
            TANGLE,
            XTUBE,
            XVIDEOS,
            YOUPORN,
            REDTUBE,
            YUVUTU
        }

        /// <summary>
        /// One solution per site, in the order they are tried: the first whose pattern matches is taken.
        /// </summary>
        public static List<SiteSolution> GetAllSolutions() {
            List<SiteSolution> solutions = new List<SiteSolution>();
            Add(solutions, SourceSites.YOUTUBE, "YouTube", @"^https?://(?:www\.|m\.)?(?:youtube\.com/watch|youtu\.be/)");
            // Metacafe's "/watch/yt-..." pages show YouTube clips: they must come before Metacafe's own.
            Add(solutions, SourceSites.YOUTUBE_FROM_METACAFE, "YouTube from Metacafe", @"^https?://(?:www\.)?metacafe\.com/watch/yt-");
            Add(solutions, SourceSites.METACAFE, "Metacafe", @"^https?://(?:www\.)?metacafe\.com/watch/");
            Add(solutions, SourceSites.DAILYMOTION, "Dailymotion", @"^https?://(?:www\.)?dailymotion\.com/");
            // Only numeric paths match, so "vimeo.com/123" is taken but "vimeo.com/channels" is
            // not.
            Add(solutions, SourceSites.VIMEO, "Vimeo", @"^https?://(?:www\.)?vimeo\.com/\d+");
            // The domain suffix may hold dots, so both "video.google.com" and "video.google.co.uk"
            // match, as long as "/videoplay?" follows.
            Add(solutions, SourceSites.GOOGLEVIDEO, "Google Video", @"^https?://video\.google\.[a-z.]+/videoplay\?");
            Add(solutions, SourceSites.BLIPTV, "BlipTV", @"^https?://(?:www\.)?blip\.tv/");
            Add(solutions, SourceSites.BREAK, "Break", @"^https?://(?:www\.)?break\.com/");
            Add(solutions, SourceSites.COLLEGEHUMOR, "CollegeHumor", @"^https?://(?:www\.)?collegehumor\.com/");
            Add(solutions, SourceSites.CRACKLE, "Crackle", @"^https?://(?:www\.)?crackle\.com/");
            Add(solutions, SourceSites.MYSPACE, "MySpace", @"^https?://(?:www\.|vids\.)?myspace\.com/");
            Add(solutions, SourceSites.MEGAVIDEO, "MegaVideo", @"^https?://(?:www\.)?megavideo\.com/");
            Add(solutions, SourceSites.IAND, "Ianand", @"^https?://(?:www\.)?ianand\.[a-z]+/");
            Add(solutions, SourceSites.SPIKE, "Spike", @"^https?://(?:www\.)?spike\.com/");
            Add(solutions, SourceSites.STREETFIRE, "StreetFire", @"^https?://(?:www\.|videos\.)?streetfire\.net/");
            Add(solutions, SourceSites.TANGLE, "Tangle", @"^https?://(?:www\.)?tangle\.com/");
            Add(solutions, SourceSites.XTUBE, "XTube", @"^https?://(?:www\.|video2\.)?xtube\.com/");
            Add(solutions, SourceSites.XVIDEOS, "XVideos", @"^https?://(?:www\.)?xvideos\.com/");
            Add(solutions, SourceSites.YOUPORN, "YouPorn", @"^https?://(?:www\.)?youporn\.com/");
            Add(solutions, SourceSites.REDTUBE, "RedTube", @"^https?://(?:www\.)?redtube\.com/");
            Add(solutions, SourceSites.YUVUTU, "YuVuTu", @"^https?://(?:www\.)?yuvutu\.com/");
            return solutions;
        }

        /// <summary>
        /// Rebuilds the whole list and scans it on each call. Every enum member is added exactly
        /// once, so null comes back only for a value outside the enum, such as (SourceSites)0.
        /// </summary>
        public static SiteSolution GetSolution(SourceSites site) {
            foreach (SiteSolution solution in GetAllSolutions()) {
                if (solution.Id == (int)site) {
                    return solution;
                }
            }
            return null;
        }

        /// <summary>
        /// Only Id, name and pattern are set; the other fields keep SiteSolution's defaults, so
        /// each solution needs the extended handling and has no cookies or parameters.
        /// </summary>
        private static void Add(List<SiteSolution> solutions, SourceSites site, string name, string urlRegEx) {
            SiteSolution solution = new SiteSolution();
            solution.Id = (int)site;
            solution.SolutionName = name;
            solution.SiteUrlRegEx = urlRegEx;
            solutions.Add(solution);
        }
    }
}
