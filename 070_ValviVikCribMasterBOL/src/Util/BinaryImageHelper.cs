using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;
using ImageSourceTypes = ValviVik.CribMaster.Data.BinaryImage.ImageSourceTypes;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Stores an object (a session, a grid layout, a saved view) in the data of an image record
    /// and reads it back, by binary serialization.
    /// </summary>
    public static class BinaryImageHelper<T> where T : class, IImageData
    {
        /// <summary>
        /// Writes the object into the record's data; null empties it.
        /// </summary>
        public static void SerializeBinary(T image, object value)
        {
            if (value == null)
            {
                image.ImageData = null;
                return;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                image.ImageData = stream.ToArray();
            }
        }

        /// <summary>
        /// The object stored in the record's data; null when it holds none.
        /// </summary>
        public static object DeserializeBinary(T image)
        {
            return image == null ? null : DeserializeBinary<object>(image.ImageData);
        }

        /// <summary>
        /// The object stored in the record's data, or the default when it holds none or one of
        /// another type.
        /// </summary>
        public static void DeserializeBinary<V>(T image, out V value)
        {
            object stored = DeserializeBinary(image);
            value = stored is V ? (V)stored : default(V);
        }

        /// <summary>
        /// The records of a type that belong to the employee.
        /// </summary>
        public static SQLFilterBuilder GetBaseFilter(ImageSourceTypes type, string employeeID)
        {
            SQLFilterBuilder filter = new SQLFilterBuilder("IMAGESOURCETYPE = {0}", (int)type);
            if (employeeID == null)
                filter.AppendWhereSQL("AND", "EMPLOYEEID IS NULL");
            else
                filter.AppendWhereSQL("AND", "EMPLOYEEID = {0}", employeeID);
            return filter;
        }

        /// <summary>
        /// The records of a type shared by everyone (no employee).
        /// </summary>
        public static SQLFilterBuilder GetPublicFilter(ImageSourceTypes type)
        {
            return GetBaseFilter(type, null);
        }

        /// <summary>
        /// The record of a type, employee and name (its FileName).
        /// </summary>
        public static SQLFilterBuilder GetFilter(ImageSourceTypes type, string employeeID, string name)
        {
            SQLFilterBuilder filter = GetBaseFilter(type, employeeID);
            if (name == null)
                filter.AppendWhereSQL("AND", "FILENAME IS NULL");
            else
                filter.AppendWhereSQL("AND", "FILENAME = {0}", name);
            return filter;
        }

        /// <summary>
        /// The object of type V stored in the record's data; null when it holds none.
        /// </summary>
        public static V DeserializeBinary<V>(T image) where V : class
        {
            return image == null ? null : DeserializeBinary<V>(image.ImageData);
        }

        public static V DeserializeBinary<V>(byte[] data) where V : class
        {
            if (data == null || data.Length == 0)
                return null;
            using (MemoryStream stream = new MemoryStream(data))
            {
                return new BinaryFormatter().Deserialize(stream) as V;
            }
        }
    }
}
