/*
 * Holds analysis output: vertices, nested integer lists, load case results, messages, a minimum
 * plate thickness, an ID and error details, plus small vertex, displacement, stress and support
 * records. The copy constructors rebuild lists and pass each element through its own copy
 * constructor, so the copy shares no lists with its source. FEAOutputModelDTO's properties are
 * plain auto-properties, so setting them raises no PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class FEAOutputModelDTO : INotifyPropertyChanged
    {
        public List<VertexDTO> VertexList { get; set; }

        public List<List<int>> TriangleList { get; set; }

        public List<DesignLoadDTO> LoadCaseResultList{ get; set; }

        public double MinAnchorPlateThickness { get; set; }

        public List<MessageDTO> MessageList { get; set; }

        public double Id { get; set; }

        public bool Error { get; set; }

        public string ErrorInfo { get; set; }

        /// <summary>
        /// Leaves every list null; only the copy constructor guarantees non-null lists.
        /// </summary>
        public FEAOutputModelDTO() : base()
        {
        }

        public FEAOutputModelDTO(FEAOutputModelDTO source) : this()
        {
            if (source is null)
            {
                throw new ArgumentNullException("source");
            }

            // A null list becomes an empty one. Example: a source with three vertices and a null
            // MessageList yields three new VertexDTO objects and an empty MessageList. A null
            // vertex entry makes the VertexDTO copy constructor throw ArgumentNullException.
            this.VertexList = source.VertexList != null
                ? source.VertexList.Select(vertex => new VertexDTO(vertex)).ToList()
                : new List<VertexDTO>();

            // Each inner list is copied on its own, so editing an inner list of the copy leaves
            // the source unchanged. A null inner list makes the List<int> constructor throw
            // ArgumentNullException.
            this.TriangleList = source.TriangleList != null
                ? source.TriangleList.Select(innerList => new List<int>(innerList)).ToList()
                : new List<List<int>>();

            this.LoadCaseResultList = source.LoadCaseResultList != null
                ? source.LoadCaseResultList.Select(loadCase => new DesignLoadDTO(loadCase)).ToList()
                : new List<DesignLoadDTO>(); 

            this.MessageList = source.MessageList != null 
                ? source.MessageList.Select(message => new MessageDTO(message)).ToList() 
                : new List<MessageDTO>();

            this.MinAnchorPlateThickness = source.MinAnchorPlateThickness;
            this.Id = source.Id;
            this.Error = source.Error;
            this.ErrorInfo = source.ErrorInfo;
        }
        /// <summary>
        /// NonSerialized keeps subscribers out of serialized data, and the empty delegate keeps the
        /// event non-null.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// ID and coordinates are all doubles, so an ID is compared as a floating-point value.
    /// </summary>
    public class VertexDTO
    {
        public VertexDTO() : base()
        {
        }

        public VertexDTO(VertexDTO source) : this()
        {
            if (source is null)
            {
                throw new ArgumentNullException("source");
            }

            this.ID = source.ID;
            this.X = source.X;
            this.Y = source.Y;
            this.Z = source.Z;
        }

        public double ID { get; set; }

        public double X{ get; set; }

        public double Y{ get; set; }

        public double Z{ get; set; }
    }

    public class DisplacementItemDTO
    {
        public DisplacementItemDTO() : base()
        {
        }

        /// <summary>
        /// Copies Displacement into a new list. A null Displacement on the source throws
        /// ArgumentNullException, and the default constructor leaves Displacement null.
        /// </summary>
        public DisplacementItemDTO(DisplacementItemDTO source) : this()
        {
            if (source is null)
            {
                throw new ArgumentNullException("source");
            }

            this.Vertex_ID = source.Vertex_ID;
            this.Displacement = new List<double>(source.Displacement);
        }
        public double Vertex_ID { get; set; }

        public List<double> Displacement { get; set; }
    }

    public class StressDTO
    {
        public StressDTO() : base()
        {
        }

        /// <summary>
        /// Copies three scalar values, so nothing is shared with the source.
        /// </summary>
        public StressDTO(StressDTO source) : this()
        {
            if (source is null)
            {
                throw new ArgumentNullException("source");
            }

            this.Vertex_ID = source.Vertex_ID;
            this.VonMisesStress = source.VonMisesStress;
            this.Surface_ID = source.Surface_ID;

        }

        public double VonMisesStress { get; set; }

        public double Vertex_ID { get; set; }

        public double Surface_ID { get; set; }

    }

    /// <summary>
    /// Has no copy constructor, unlike the other records here; all six values are doubles and
    /// default to 0.
    /// </summary>
    public class SupportDTO
    {
        public double Vertex_ID { get; set; }

        public double N { get; set; }

        public double Vx { get; set; }

        public double Vy { get; set; }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
