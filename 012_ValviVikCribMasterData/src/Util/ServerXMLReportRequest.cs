/*
 * Represents a request for the server to run a named report and, optionally, e-mail it. It is kept
 * as a CSLA business object whose fields are rendered as XML. Create returns an instance with its
 * fields loaded, and the properties allow them to be edited afterwards. CreateXML overrides the
 * base class's method to turn these fields into a serverrequest document holding one report
 * element.
 */
using System;
using Csla;
using System.Xml;

namespace ValviVik.CribMaster.Data.Util
{
   [Serializable()]
   public class ServerXMLReportRequest : ServerXMLRequest<ServerXMLReportRequest>
   {
      protected ServerXMLReportRequest()
      {
      }

      /// <summary>
      /// RunLocal makes the CSLA data portal run this create on the calling side rather than on a
      /// remote server.
      /// </summary>
      [RunLocal]
      protected override void DataPortal_Create()
      {
         base.DataPortal_Create();
      }

      // Declare the properties
      #region Declare properties
      private static PropertyInfo<string> ReportNameProperty = RegisterProperty<string>(new PropertyInfo<string>("ReportName"));
      private static PropertyInfo<string> SelectionFormulaProperty = RegisterProperty<string>(new PropertyInfo<string>("SelectionFormula"));
      private static PropertyInfo<string> EmailAddresssProperty = RegisterProperty<string>(new PropertyInfo<string>("EmailAddresss"));
      private static PropertyInfo<string> ReportFormatProperty = RegisterProperty<string>(new PropertyInfo<string>("ReportFormat"));
      private static PropertyInfo<string> MessageProperty = RegisterProperty<string>(new PropertyInfo<string>("Message"));
      private static PropertyInfo<string> SubjectProperty = RegisterProperty<string>(new PropertyInfo<string>("Subject"));
      #endregion

      // Create
      public static ServerXMLReportRequest Create(string reportName, string selectionFormula, string emailAddress, string format, string message)
      {
         // LoadProperty sets values without CSLA authorization or rule checks. The format argument
         // ends up in ReportFormat, and Subject is not a parameter, so it must be set through its
         // property.
         ServerXMLReportRequest SXRR = TransactionableObject<ServerXMLReportRequest>.Create();
         SXRR.LoadProperty(ReportNameProperty, reportName);
         SXRR.LoadProperty(SelectionFormulaProperty, selectionFormula);
         SXRR.LoadProperty(EmailAddresssProperty, emailAddress);
         SXRR.LoadProperty(ReportFormatProperty, format);
         SXRR.LoadProperty(MessageProperty, message);


         SXRR.Description = "XML report request for report " + reportName;
         return SXRR;
      }


      // Import / export properties:
      public string ReportName
      {
         get { return GetProperty(ReportNameProperty); }
         set { SetProperty(ReportNameProperty, value); }
      }
      public string SelectionFormula
      {
         get { return GetProperty(SelectionFormulaProperty); }
         set { SetProperty(SelectionFormulaProperty, value); }
      }
      public string EmailAddresss
      {
         get { return GetProperty(EmailAddresssProperty); }
         set { SetProperty(EmailAddresssProperty, value); }
      }
      public string ReportFormat
      {
         get { return GetProperty(ReportFormatProperty); }
         set { SetProperty(ReportFormatProperty, value); }
      }
      public string Message
      {
         get { return GetProperty(MessageProperty); }
         set { SetProperty(MessageProperty, value); }
      }
      public string Subject
      {
         get { return GetProperty(SubjectProperty); }
         set { SetProperty(SubjectProperty, value); }
      }

      protected override XmlDocument CreateXML()
      {
         // Create XML document
         XmlDocument xmlDoc = new XmlDocument();
         // The document is still empty here, so DocumentElement is null and the declaration
         // becomes the first node.
         xmlDoc.InsertBefore(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null), xmlDoc.DocumentElement);
         XmlElement Root = xmlDoc.CreateElement("serverrequest");
         xmlDoc.AppendChild(Root);

         // Create the 'report' element
         XmlElement ReportRoot = xmlDoc.CreateElement("report");
         // The root has no children yet, so prepending makes report its only child. The report
         // element ends up holding filename, followed by crystalselectionformula, emailaddress,
         // message and subject in that order, each only when its value is non-empty.
         xmlDoc.DocumentElement.PrependChild(ReportRoot);

         // Create the 'filename' element to hold the report name
         XmlElement ReportName = xmlDoc.CreateElement("filename");
         ReportRoot.AppendChild(ReportName);
         // filename is always written, unlike the conditional elements below.
         ReportName.AppendChild(xmlDoc.CreateTextNode(this.ReportName));

         if (!string.IsNullOrEmpty(this.SelectionFormula))
         {
            XmlElement SelectionFormula = xmlDoc.CreateElement("crystalselectionformula");
            ReportRoot.AppendChild(SelectionFormula);
            SelectionFormula.AppendChild(xmlDoc.CreateTextNode(this.SelectionFormula));
         }

         if (!string.IsNullOrEmpty(this.EmailAddresss))
         {
            XmlElement EmailAddress = xmlDoc.CreateElement("emailaddress");
            ReportRoot.AppendChild(EmailAddress);
            // With a format, the text is the format, a colon and the address, for example "PDF:"
            // followed by the address; without one, only the address is written.
            if (!string.IsNullOrEmpty(this.ReportFormat))
            {
               EmailAddress.AppendChild(xmlDoc.CreateTextNode(this.ReportFormat + ":" + this.EmailAddresss));
            }
            else
            {
               // Use default format
               EmailAddress.AppendChild(xmlDoc.CreateTextNode(this.EmailAddresss));
            }

         }

         if (!string.IsNullOrEmpty(this.Message))
         {
            XmlElement Message = xmlDoc.CreateElement("message");
            ReportRoot.AppendChild(Message);
            Message.AppendChild(xmlDoc.CreateTextNode(this.Message));
         }

         if (!string.IsNullOrEmpty(this.Subject))
         {
            XmlElement Subject = xmlDoc.CreateElement("subject");
            ReportRoot.AppendChild(Subject);
            Subject.AppendChild(xmlDoc.CreateTextNode(this.Subject));
         }

         return xmlDoc;
      }
   }
}
