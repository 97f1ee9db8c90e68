/*
 * Collects the embed src values that carry a clip_id and takes the first of them. From the clip id
 * and the src prefix it picks a metadata URL and loads that XML. The first video element that is
 * not a direct child of suggestions is used. If that element names a YouTube id, the work goes to
 * YouTubeSolution; otherwise file, caption and description fill the Movie. Every failure,
 * including one inside the YouTube call, ends in null.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using MovieFinder.Tools;

namespace MovieFinder.ExtendedSolutions {
    public class CollegeHumorSolution : IExtendedSiteSolution, IResolutionProvider {
        public Movie GetMovie(string url, string pageContent, bool hdIfPossible) {
            try {

                //Выделяем список  запросов к плееру
                List<string> clipRequests = new List<string>();
                // All matching embeds are collected, but only the first one is used below.
                Match clipMatch = embedRegex.Match(pageContent);
                while (clipMatch.Success) {
                    clipRequests.Add(clipMatch.Groups[1].Value);
                    clipMatch = clipMatch.NextMatch();
                }
                if (clipRequests.Count == 0) return null;
                string requestUrl = clipRequests[0];
                // E.g. "...swf?clip_id=123&fs=1" gives "123"; the id must follow '?' or '&'.
                Match idMatch = idRegex.Match(requestUrl);
                //Если в запросе не нашли идентификатор ролика - возвращемся
                if (!idMatch.Success) return null;

                string id = idMatch.Groups[1].Value;
                //Составляем ссылку, выудившую идентификатор из ссылки на плеер
                string metadataUrl;
                // The metadata path depends on an exact, case-sensitive prefix of the player URL:
                // the first host uses its own video path, the internal YouTube player uses the
                // embed path, and every other src uses the default video path.
                if (requestUrl.StartsWith(@"http://www.jest.com")) {
                    metadataUrl = "http://www.jest.com/moogaloop/video/" + id;
                }
                else if (requestUrl.StartsWith(@"http://www.collegehumor.com/moogaloop/moogaloop.youtube.internal.swf")) {
                    metadataUrl = "http://www.collegehumor.com/moogaloop/embed/" + id;
                }
                else {
                    metadataUrl = @"http://www.collegehumor.com/moogaloop/video/" + id;
                }

                //Читаем метаданные
                XmlDocument metadataDoc = new XmlDocument();
                // DtdProcessing.Ignore lets a document with a DOCTYPE load instead of throwing.
                using (XmlReader reader = XmlReader.Create(metadataUrl, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore })) {
                    metadataDoc.Load(reader);
                }

                //Ищем первое видео с определенными параметрами
                List<XmlNode> videoNodes = XmlHelper.GetNodes(metadataDoc,
                                                              delegate(XmlNode node) {
                                                                  // Element names are compared without regard to case;
                                                                  // only the direct parent is checked, so a video
                                                                  // nested deeper inside suggestions still counts.
                                                                  return node.Name.Equals("video",
                                                                                          StringComparison.
                                                                                              OrdinalIgnoreCase)
                                                                         && node.ParentNode != null
                                                                         && !node.ParentNode.Name.Equals("suggestions",
                                                                                                         StringComparison
                                                                                                             .
                                                                                                             OrdinalIgnoreCase);
                                                              });
                if (videoNodes.Count == 0) return null;
                XmlNode videoNode = videoNodes[0];

                //Если видео находится в YouTube - пробрасываем в YouTube Solution
                string[] youtubeId = XmlHelper.GetContentDistinct(videoNode, "youtubeID");
                if (youtubeId.Length > 0) {
                    string youtubeUrl = YouTubeSolution.GetUrlById(youtubeId[0]);
                    return new YouTubeSolution{SelectResolution = selectResolution}
                        .GetMovie(youtubeUrl, WebHelper.GetResponseString(youtubeUrl), hdIfPossible);
                }
                
                //Если не удалось выделить ссылку на видеофайл - ничего не возвращаем
                string[] fileArr = XmlHelper.GetContentDistinct(videoNode, "file");
                // Without a file element there is no direct link to return.
                if (fileArr.Length == 0) return null;

                //Составляем описание для видеофайла
                Movie result = new Movie();
                result.MovieUrl = fileArr[0];
                string[] captionArr = XmlHelper.GetContentDistinct(videoNode, "caption");
                // The name falls back to "Unknown", and the description falls back to the name.
                result.Name = captionArr.Length > 0 ? captionArr[0] : "Unknown";
                string[] descriptionArr = XmlHelper.GetContentDistinct(videoNode, "description");
                result.Description = descriptionArr.Length > 0 ? descriptionArr[0] : result.Name;
                return result;
            }
            catch (Exception){
                // Network, XML and YouTube errors all become null, which lets ExtendedFinder use
                // its fallback.
                return null;
            }
        }

        #region IResolutionProvider Members
        /// <summary>
        /// Used only when the metadata names a YouTube id.
        /// </summary>
        public ExtendedFinder.ResolutionSelector SelectResolution {
            get {
                return selectResolution;
            }
            set {
                selectResolution = value;
            }
        }
        #endregion

        #region RegExs

        /// <summary>
        /// Matches "&lt;embed" followed by whitespace and a double-quoted src that contains
        /// "clip_id="; the capture holds no whitespace.
        /// </summary>
        private static readonly Regex embedRegex =
            new Regex("<embed\\s.*?src=\\\"(\\S+?clip_id=\\S+?)\"", RegexOptions.Compiled);
        private static readonly Regex idRegex = new Regex(@"(?:\?|&)clip_id=(\S+?)(?:&|$)");
        #endregion

        #region Private fields
        ExtendedFinder.ResolutionSelector selectResolution;
        #endregion
    }
}
