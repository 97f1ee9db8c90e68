using System;

namespace MovieFinder {
    /// <summary>
    /// No solution's URL pattern matches the URL.
    /// </summary>
    public class SiteIsNotSupportedException : Exception {
    }

    /// <summary>
    /// The site is supported, but no clip was found on the page.
    /// </summary>
    public class MovieNotFoundException : Exception {
    }

    /// <summary>
    /// The limited version finds YouTube clips only.
    /// </summary>
    public class LimitException : Exception {
    }
}
