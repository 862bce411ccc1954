/*
 * Base for requests stored as XML: a subclass supplies the document through CreateXML, and saving
 * wraps that document in a new BinaryImage and writes the image inside the given transaction.
 */
using System.Data.SqlClient;
using System;
using System.Data;
using System.Text;
using System.Linq.Expressions;
using System.Xml;
using Csla.WORMapper;
using System.Security.Principal;
using Csla;

namespace ValviVik.CribMaster.Data.Util
{
    [Serializable]
    public abstract class ServerXMLRequest<T> : TransactionableObject<T> where T : ServerXMLRequest<T>
    {
        protected ServerXMLRequest()
        { /* Prevent direct creation */ }

        protected override bool TokenRequired { get { return false; } }

        private static PropertyInfo<string> DescriptionProperty = RegisterProperty<string>(new PropertyInfo<string>("Description"));
        public string Description
        {
            get { return GetProperty<string>(DescriptionProperty); }
            set { SetProperty(DescriptionProperty, value); }
        }

        /// <summary>
        /// Only a new request is written; for one that is not new this method does nothing.
        /// </summary>
        public override void Update(TransactionContext transaction)
        {
            if (IsNew)
            {
                CreateBinaryImage().Update(transaction);
            }
        }

        protected abstract XmlDocument CreateXML();
        protected virtual BinaryImage CreateBinaryImage()
        {
            // The image copies Description and is tagged with the XML extension, so the subclass's
            // document and the request's description travel together.
            XmlDocument doc = CreateXML();
            var image = BinaryImage.Create();
            image.ImageSourceType = 1;
            image.ImageDescription = Description;
            image.FileExt = "XML";
            // UTF-8 encoding keeps characters outside ASCII and matches the utf-8 declaration.
            UTF8Encoding encoding = new UTF8Encoding(false);
            image.ImageData = encoding.GetBytes(doc.InnerXml);
            return image;
        }
    }
}
