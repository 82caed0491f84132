/*
 * Loads the edges available for a given design method from the installations repository, with
 * localized names and image bytes. GetEdges first builds the whole collection of Edge objects. It
 * then visits them in parallel and gives each one without an image the placeholder returned by
 * LoadImage. LoadImage reads Placeholder.png from the Images folder under the application folder
 * and re-encodes it to JPEG bytes. The repository is a static field shared by all instances,
 * overwritten on construction and resolved lazily.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable()]
    public class Edge : INotifyPropertyChanged
    {

        /// <summary>
        /// Static, so every Edge and every GetEdges call share one repository reference.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;
        private static readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        #region Private

        private string _name;

        private int _value;

        private byte[] _image;

        #endregion Private

        #region Public

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Name and Value assign and notify without checking whether the value changed.
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// Left out of XML serialization; binary serialization still includes the bytes.
        /// </summary>
        [XmlIgnore]
        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                // A reference comparison, so a different array with equal bytes is still stored.
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }

        #endregion Public
        public Edge()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }
        #region Methods

        /// <summary>
        /// selectedDesignMethod is passed to the repository unchanged, so the filtering it implies
        /// happens there.
        /// </summary>
        public static ObservableCollection<Edge> GetEdges(int selectedDesignMethod)
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                List<EdgeView> lstEdge = _installationsRepository.GetEdges(selectedDesignMethod);
                // Only null is special-cased. An empty list produces an empty collection and the
                // parallel loop then has nothing to do.
                if (lstEdge == null)
                {
                    return new ObservableCollection<Edge>();
                }

                // The projection is materialized into the collection before images are added, so
                // the parallel loop iterates a fixed set.
                var observableCollection = new ObservableCollection<Edge>(lstEdge.Select((item) =>
                    new Edge
                    {
                        Value = item.Value,
                        Name = item.GetLocalizedName(Globals.Default.CurrentCulture)
                    }));

                // Each freshly built Edge starts with Image null, so every item receives its own
                // placeholder, read from disk once per item. Setting Image raises PropertyChanged
                // on the worker thread that made the assignment.
                Parallel.ForEach(observableCollection, item =>
                {
                    if (item.Image == null)
                        item.Image = LoadImage();
                });

                return observableCollection;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in method LoadEdges", ex);
                return new ObservableCollection<Edge>();
            }
        }
        /// <summary>
        /// Reads the placeholder file each time it is called and returns a new byte array each
        /// time.
        /// </summary>
        public static byte[] LoadImage()
        {
            byte[] imBytes;
            // Image.FromFile throws when the file is missing or unreadable. Inside GetEdges that
            // exception reaches the catch, so the whole edge list comes back empty.
            var image = System.Drawing.Image.FromFile(Utilities.GetApplicationFolder() + "\\Images\\Placeholder.png");
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // The bytes returned are JPEG-encoded, whatever the format of the source file.
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                imBytes = ms.ToArray();

            }
            return imBytes;
        }
        #endregion Methods

        #region INotifyPropertyChanged Members   
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Members

        /// <summary>
        /// Invoked by every setter; a null event, before any subscriber, is skipped.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
