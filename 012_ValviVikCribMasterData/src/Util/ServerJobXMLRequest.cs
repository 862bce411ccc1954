/*
 * Describes one server job as a processing code plus optional string, two integer and decimal
 * parameters, and turns them into a small XML document when the base class asks for it. Callers
 * get an instance from the static Create overloads, which set the code and integer parameters, and
 * may set the string and decimal parameters afterward. CreateXML always writes a processingcode
 * element and adds each parameter element only when that parameter has a value, so unset
 * parameters are absent rather than empty.
 */
using System.Data.SqlClient;
using System;
using System.Linq.Expressions;
using System.Xml;
using Csla.WORMapper;
using System.Security.Principal;
using Csla;

namespace ValviVik.CribMaster.Data.Util
{
    [Serializable]
    public class ServerJobXMLRequest: ServerXMLRequest<ServerJobXMLRequest>
    {
        /// <summary>
        /// Protected so that instances come from the Create factories.
        /// </summary>
        protected ServerJobXMLRequest()
        { /* Prevent direct creation */ }

        /// <summary>
        /// RunLocal makes CSLA run this creation on the calling side instead of sending it through
        /// the data portal; the body only defers to the base.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();
        }

        /// <summary>
        /// Sets both integer parameters; for example Create(code, 5, 7) later yields numericparam 5
        /// and numericparam2 7.
        /// </summary>
        public static ServerJobXMLRequest Create(ProcessingCodes code, int numericParam, int numericParam2)
        {
            var job = ServerJobXMLRequest.Create();
            job.ProcessingCode = code;
            job.NumericParam = numericParam;
            job.NumericParam2 = numericParam2;
            return job;
        }

        /// <summary>
        /// Leaves NumericParam2 null, so its element is left out of the XML.
        /// </summary>
        public static ServerJobXMLRequest Create(ProcessingCodes code, int numericParam)
        {
            var job = ServerJobXMLRequest.Create();
            job.ProcessingCode = code;
            job.NumericParam = numericParam;
            return job;
        }

        private static PropertyInfo<ProcessingCodes> ProcessingCodeProperty = RegisterProperty<ProcessingCodes>(new PropertyInfo<ProcessingCodes>("ProcessingCode"));
        public ProcessingCodes ProcessingCode
        {
            get { return GetProperty<ProcessingCodes>(ProcessingCodeProperty); }
            set { SetProperty(ProcessingCodeProperty, value); }
        }

        /// <summary>
        /// Nullable so the XML builder can tell a missing value from zero; a value of 0 is still
        /// written.
        /// </summary>
        private static PropertyInfo<int?> NumericParamProperty = RegisterProperty<int?>(new PropertyInfo<int?>("NumericParam"));
        public int? NumericParam
        {
            get { return GetProperty<int?>(NumericParamProperty); }
            set { SetProperty(NumericParamProperty, value); }
        }

        private static PropertyInfo<int?> NumericParam2Property = RegisterProperty<int?>(new PropertyInfo<int?>("NumericParam2"));
        public int? NumericParam2
        {
            get { return GetProperty<int?>(NumericParam2Property); }
            set { SetProperty(NumericParam2Property, value); }
        }

        private static PropertyInfo<string> StringParamProperty = RegisterProperty<string>(new PropertyInfo<string>("StringParam"));
        public string StringParam
        {
            get { return GetProperty<string>(StringParamProperty); }
            set { SetProperty(StringParamProperty, value); }
        }

        private static PropertyInfo<decimal?> FloatParamProperty = RegisterProperty<decimal?>(new PropertyInfo<decimal?>("FloatParam"));
        public decimal? FloatParam
        {
            get { return GetProperty<decimal?>(FloatParamProperty); }
            set { SetProperty(FloatParamProperty, value); }
        }

        protected override XmlDocument CreateXML()
        {
            // Create the XML Document
            XmlDocument doc = new XmlDocument();
            // The document is still empty here, so inserting before the null document element puts
            // the declaration first, and the root appended next follows it.
            doc.InsertBefore(doc.CreateXmlDeclaration("1.0", "utf-8", null), doc.DocumentElement);

            // Create the root element
            XmlElement root = doc.CreateElement("serverrequest");
            doc.AppendChild(root);

            XmlElement eJob = doc.CreateElement("serverjob");
            // The root has no children yet, so prepending makes serverjob its only child.
            doc.DocumentElement.PrependChild(eJob);

            XmlElement eCode = doc.CreateElement("processingcode");
            eJob.AppendChild(eCode);
            // The enum is written as its number, not its name.
            eCode.AppendChild(doc.CreateTextNode(((short)ProcessingCode).ToString()));

            // Null and empty strings are both skipped.
            if (!string.IsNullOrEmpty(StringParam))
            {
                XmlElement eParam = doc.CreateElement("stringparam");
                eJob.AppendChild(eParam);
                eParam.AppendChild(doc.CreateTextNode(StringParam));
            }

            if (NumericParam.HasValue)
            {
                XmlElement eParam = doc.CreateElement("numericparam");
                eJob.AppendChild(eParam);
                eParam.AppendChild(doc.CreateTextNode(NumericParam.ToString()));
            }

            if (NumericParam2.HasValue)
            {
                XmlElement eParam = doc.CreateElement("numericparam2");
                eJob.AppendChild(eParam);
                eParam.AppendChild(doc.CreateTextNode(NumericParam2.ToString()));
            }

            if (FloatParam.HasValue)
            {
                XmlElement eParam = doc.CreateElement("floatparam");
                eJob.AppendChild(eParam);
                // Invariant culture keeps a dot as the decimal separator, so 2.5 is written as 2.5
                // even where the local culture uses a comma.
                eParam.AppendChild(doc.CreateTextNode(FloatParam.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }

            return doc;
        }
    }
}
