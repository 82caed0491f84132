/*
 * Holds a computed result: a vertex and triangle mesh, per-load-case displacement and stress
 * lists, messages, a minimum anchor plate thickness and error fields. The copy constructors on
 * FEAOutputModel, Vertex, DesignLoad, DisplacementItem, Stress and Message build a deep copy. Each
 * level copies the level below, so editing the copy leaves the source untouched. Strings are
 * shared because they are immutable. Support has no copy constructor, and no other type here
 * refers to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class FEAOutputModel : INotifyPropertyChanged
    {
        public FEAOutputModel()
        {
        }

        /// <summary>
        /// Null lists in the source become empty lists in the copy, while a default-constructed
        /// model leaves them null. A null element inside a list makes the element's copy
        /// constructor throw ArgumentNullException, and a null inner triangle list makes new
        /// List&lt;int&gt; throw as well.
        /// </summary>
        public FEAOutputModel(FEAOutputModel source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            VertexList = source.VertexList?.Select(vertex => new Vertex(vertex)).ToList() ?? new List<Vertex>();
            // Each inner index list is copied, so the copy's triangles can be changed
            // independently of the source.
            TriangleList = source.TriangleList?.Select(innerList => new List<int>(innerList)).ToList() ?? new List<List<int>>();
            LoadCaseResultList = source.LoadCaseResultList?.Select(loadCase => new DesignLoad(loadCase)).ToList() ?? new List<DesignLoad>();
            MessageList = source.MessageList?.Select(message => new Message(message)).ToList() ?? new List<Message>();
            MinAnchorPlateThickness = source.MinAnchorPlateThickness;
            Id = source.Id;
            Error = source.Error;
            ErrorInfo = source.ErrorInfo;
        }

        /// <summary>
        /// Not serialized, so after deserialization the event is null and RaisePropertyChanged
        /// relies on its null-conditional invoke.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler? PropertyChanged = delegate { };

        /// <summary>
        /// Plain auto-properties, so setting them raises no PropertyChanged event.
        /// </summary>
        public List<Vertex> VertexList { get; set; }
        public List<List<int>> TriangleList { get; set; }
        public List<DesignLoad> LoadCaseResultList { get; set; }        
        public double MinAnchorPlateThickness { get; set; }
        public List<Message> MessageList { get; set; }
        public double Id { get; set; }
        public bool Error { get; set; }
        public string ErrorInfo { get; set; }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    public class Vertex
    {
        public Vertex() { }
        /// <summary>
        /// All four values are doubles, so copying them field by field gives a full, independent
        /// copy.
        /// </summary>
        public Vertex(Vertex source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            ID = source.ID;
            X = source.X;
            Y = source.Y;
            Z = source.Z;
        }
        public double ID { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    [Serializable]
    public class DisplacementItem
    {
        public DisplacementItem() { }
        public DisplacementItem(DisplacementItem source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            Vertex_ID = source.Vertex_ID;
            // Unlike the list copies in DesignLoad and FEAOutputModel, a null Displacement is not
            // replaced with an empty list: new List<double>(null) throws ArgumentNullException.
            Displacement = new List<double>(source.Displacement);
        }
        public double Vertex_ID { get; set; }
        public List<double> Displacement { get; set; }
    }

    [Serializable]
    public class Stress
    {
        public Stress() { }
        public Stress(Stress source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            Vertex_ID = source.Vertex_ID;
            VonMisesStress = source.VonMisesStress;
            Surface_ID = source.Surface_ID;
        }
        public double VonMisesStress { get; set; }
        public double Vertex_ID { get; set; }
        public double Surface_ID { get; set; }

    }

    [Serializable]
    public class Support
    {
        public double Vertex_ID { get; set; }
        public double N { get; set; }
        public double Vx { get; set; }
        public double Vy { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    [Serializable]
    public class DesignLoad
    {
        public DesignLoad()
        {
        }
        public DesignLoad(DesignLoad source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // Follows the same null-to-empty rule as FEAOutputModel; the scalar stress and force
            // values are copied as they are.
            DisplacementList = source.DisplacementList?.Select(item => new DisplacementItem(item)).ToList() ?? new List<DisplacementItem>();
            StressList = source.StressList?.Select(item => new Stress(item)).ToList() ?? new List<Stress>();
            MinStressValue = source.MinStressValue;
            MaxStressValue = source.MaxStressValue;
            CompressiveForce = source.CompressiveForce;
            SuctionForce = source.SuctionForce;
        }
        public List<DisplacementItem> DisplacementList { get; set; }
        public List<Stress> StressList { get; set; }
        public double MinStressValue { get; set; }
        public double MaxStressValue { get; set; }
        public double CompressiveForce { get; set; }
        public double SuctionForce { get; set; }
    }

    [Serializable]
    public class Message
    {
        public Message()
        {
        }
        public Message(Message source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // Strings are immutable, so sharing them still keeps the copy independent.
            MsgType = source.MsgType;
            Text = source.Text;
        }

        public string MsgType { get; set; }
        public string Text { get; set; }
    }
}
