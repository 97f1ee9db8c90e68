// Stand-in for the client of the maker's finder web service (YtceService), which cannot be had here.
// WebFinder asks it when no site solution found a clip; this stand-in finds nothing, so
// ExtendedFinder ends in MovieNotFoundException.
namespace MovieFinder.ExternalFinderService {
    public class ServerMovie {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
        public string MovieUrl { get; set; }
    }

    public class YtceService {
        public ServerMovie GetServerMovie(string url) {
            return null;
        }

        public ServerMovie GetServerMovieHQ(string url) {
            return null;
        }
    }
}
