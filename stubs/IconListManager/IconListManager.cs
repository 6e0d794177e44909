// Stand-in for IconListManager, a helper over the Windows shell (shell32) that puts a file's
// icon into a small and a large image list. Shell icons are not available under Mono: the icon is
// taken from Icon.ExtractAssociatedIcon when that works, else a blank placeholder is added.
// It is in the global namespace: src names it without a using line of its own.
using System.Drawing;
using System.Windows.Forms;

public class IconListManager
{
    private readonly ImageList smallImageList;
    private readonly ImageList largeImageList;

    public IconListManager(ImageList smallImageList, ImageList largeImageList)
    {
        this.smallImageList = smallImageList;
        this.largeImageList = largeImageList;
    }

    /// <summary>Adds an icon for the file to both image lists and returns its index.</summary>
    public int AddFileIcon(string filePath)
    {
        Bitmap small = null;
        Bitmap large = null;
        try
        {
            using (Icon icon = Icon.ExtractAssociatedIcon(filePath))
            {
                if (icon != null)
                {
                    small = icon.ToBitmap();
                    large = icon.ToBitmap();
                }
            }
        }
        catch
        {
            // No file, or no associated icon: the placeholders below are used.
        }
        smallImageList.Images.Add(small ?? new Bitmap(smallImageList.ImageSize.Width, smallImageList.ImageSize.Height));
        largeImageList.Images.Add(large ?? new Bitmap(largeImageList.ImageSize.Width, largeImageList.ImageSize.Height));
        return smallImageList.Images.Count - 1;
    }
}
