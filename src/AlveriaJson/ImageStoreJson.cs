/*
 * Pairs a Key string with an Image string, both starting empty and marked with empty default
 * values.
 */
using System.ComponentModel;

namespace Alveria.AlveriaJson
{
    public class ImageStoreJson
    {
        [DefaultValue("")]
        public string Key { get; set; } = "";
        [DefaultValue("")]
        public string Image { get; set; } = "";

        public ImageStoreJson()
        {
        }
    }
}
