// Stand-in for the client of the maker's update server (Update.Framework), which cannot be had here:
// it finds no update.
namespace Update.Framework {
    public class UpdateManager {
        public UpdateManager(string projectName) {
        }

        public void CheckForUpdates() {
        }
    }
}
