using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A network camera of a crib (table CAMERA) that takes pictures of the people at the crib.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class CAMERA : PersistBase<CAMERA>, Wilson.ORMapper.IObjectHelper, IComparable<CAMERA>
    {
        #region fields
        private string _cameraID;
        private int _crib;
        private string _imageURL;
        private string _userName;
        private string _cameraPassword;
        #endregion

        #region Public Properties
        [DataObjectField(true, false)]
        [DisplayColumn("Camera ID", 0)]
        public string CameraID
        {
            get { return _cameraID; }
            set
            {
                if (!(_cameraID == value))
                {
                    OnPropertyChanging("CameraID", _cameraID, "_cameraID");
                    _cameraID = value;
                    OnPropertyChanged("CameraID");
                }
            }
        }

        [DisplayColumn("Crib", 1)]
        public int Crib
        {
            get { return _crib; }
            set
            {
                if (!(_crib == value))
                {
                    OnPropertyChanging("Crib", _crib, "_crib");
                    _crib = value;
                    OnPropertyChanged("Crib");
                }
            }
        }

        [DisplayColumn("Image URL", 2)]
        public string ImageURL
        {
            get { return _imageURL; }
            set
            {
                if (!(_imageURL == value))
                {
                    OnPropertyChanging("ImageURL", _imageURL, "_imageURL");
                    _imageURL = value;
                    OnPropertyChanged("ImageURL");
                }
            }
        }

        [DisplayColumn("User Name", 3)]
        public string UserName
        {
            get { return _userName; }
            set
            {
                if (!(_userName == value))
                {
                    OnPropertyChanging("UserName", _userName, "_userName");
                    _userName = value;
                    OnPropertyChanged("UserName");
                }
            }
        }

        [DisplayColumn("Camera Password", -1)]
        public string CameraPassword
        {
            get { return _cameraPassword; }
            set
            {
                if (!(_cameraPassword == value))
                {
                    OnPropertyChanging("CameraPassword", _cameraPassword, "_cameraPassword");
                    _cameraPassword = value;
                    OnPropertyChanged("CameraPassword");
                }
            }
        }

        #endregion

        protected CAMERA() { /* require use of factory methods */ }

        /// <summary>
        /// The picture the camera gives now: an HTTP GET of ImageURL with the camera's user name
        /// and password.
        /// </summary>
        public System.Drawing.Image GetCurrentImage()
        {
            System.Net.WebRequest request = System.Net.WebRequest.Create(ImageURL);
            request.Credentials = new System.Net.NetworkCredential(UserName, CameraPassword);
            using (System.Net.WebResponse response = request.GetResponse())
            using (System.IO.Stream stream = response.GetResponseStream())
            using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
                return new System.Drawing.Bitmap(image);
        }

        public override object GetPrimaryKeyValue()
        {
            return _cameraID;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_cameraID";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_cameraID": return _cameraID;
                    case "_crib": return _crib;
                    case "_imageURL": return _imageURL;
                    case "_userName": return _userName;
                    case "_cameraPassword": return _cameraPassword;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_cameraID": _cameraID = (string)value; break;
                    case "_crib": _crib = (int)value; break;
                    case "_imageURL": _imageURL = (string)value; break;
                    case "_userName": _userName = (string)value; break;
                    case "_cameraPassword": _cameraPassword = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(CAMERA other)
        {
            return System.Collections.Generic.Comparer<string>.Default.Compare(_cameraID, other._cameraID);
        }
    }
}
