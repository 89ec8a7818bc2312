/*
 * Holds a captured screenshot's bytes, shows them as a bindable image and uploads them through the
 * profile service under a given screen name, with an IsLoading flag for the view.
 */
using System.IO;
using System.Threading.Tasks;
using Core.Base;
using DraveRel.Candidate.Business;
using Xamarin.Forms;

namespace DraveRel.UI.CandidateSettings.ViewModels
{
    public class ScreenshotTakenVM : BaseViewModel
    {
        private readonly byte[] bytes;
        public ScreenshotTakenVM(byte[] bytes)
        {
            // The factory makes a new MemoryStream over the same bytes each time the image is
            // loaded, so the source can be read more than once.
            ScreenshotSource = ImageSource.FromStream(() => new MemoryStream(bytes));
            this.bytes = bytes;
        }

        private ImageSource screenshotSource;
        public ImageSource ScreenshotSource
        {
            get => screenshotSource;
            set
            {
                screenshotSource = value;
                OnPropertyChanged(nameof(ScreenshotSource));
            }
        }

        private bool isLoading;
        public bool IsLoading
        {
            get => isLoading;
            set
            {
                isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }
        public async Task<bool> UploadScreenshot(string screenName)
        {
            // Uploads the bytes kept from the constructor and passes the service's bool result
            // back unchanged.
            return await ProfileService.Instance().UploadScreenshot(bytes, screenName, true);
        }
    }
}
