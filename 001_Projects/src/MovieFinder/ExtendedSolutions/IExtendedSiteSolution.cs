namespace MovieFinder.ExtendedSolutions {
    /// <summary>
    /// Turns a page of one site into the clip it shows.
    /// </summary>
    public interface IExtendedSiteSolution {
        Movie GetMovie(string url, string pageContent, bool hdIfPossible);
    }

    /// <summary>
    /// A solution that lets the user choose among the resolutions the site offers.
    /// </summary>
    public interface IResolutionProvider {
        ExtendedFinder.ResolutionSelector SelectResolution { get; set; }
    }
}
