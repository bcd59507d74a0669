/*
 * Converts cursors to and from the names of Cursors properties by reflection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Alveria.AlveriaJson
{
    /// <summary>
    /// カーソルを Cursors のプロパティ名（"Default"、"IBeam" など）で読み書きするコンバーター
    /// </summary>
    public class CursorJsonConverter : JsonConverter<Cursor>
    {
        /// <summary>
        /// The match is by reference, so value must be the very object that a Cursors property
        /// returns, or First throws.
        /// </summary>
        public override void WriteJson(JsonWriter writer, Cursor value, JsonSerializer serializer)
            => writer.WriteValue(typeof(Cursors).GetProperties().First(p => p.GetValue(null) == value).Name);

        /// <summary>
        /// The token must be a string naming a public Cursors property.
        /// </summary>
        public override Cursor ReadJson(JsonReader reader, Type objectType, Cursor existingValue, bool hasExistingValue, JsonSerializer serializer)
            => (Cursor)typeof(Cursors).GetProperty((string)reader.Value).GetValue(null);
    }
}
