/*
 * Describes the input for a finite-element analysis as a tree of plain objects. FEAInputModel
 * holds an Id and a Geometry, which groups the anchor plate, member, anchors, profile and
 * stiffeners. Every nested object and list is created by its initializer, so a freshly built model
 * has no null branches, only empty lists and default material values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP
{
    [Serializable]
    public class FEAInputModel : INotifyPropertyChanged
    {
        public int Id { get; set; }
        /// <summary>
        /// Created eagerly, so a new model can be filled in place without allocating its geometry
        /// first.
        /// </summary>
        public Geometry Geometry { get; set; } = new Geometry();
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }

    public class Geometry 
    {

        public AnchorPlate AnchorPlate { get; set; } = new AnchorPlate();

        public Member Member { get; set; } = new Member();

        public Anchors Anchors { get; set; } = new Anchors();

        public Profile Profile { get; set; } = new Profile();

        public List<Stiffeners> Stiffeners { get; set; } = new List<Stiffeners>();
    }

    public class AnchorPlate
    {
        public double Thickness { get; set; }

        public List<List<double>> Outline { get; set; } = new List<List<double>>();

        /// <summary>
        /// These defaults apply unless the caller overwrites them; Member carries its own separate
        /// YoungModulus default.
        /// </summary>
        public double YoungModulus { get; set; } = 210000;

        public double PoissonsRatio { get; set; } = 0.3;

        public double YieldStrength { get; set; } = 235;

        public List<PressureZone> PressureZone { get; set; } = new List<PressureZone>();
    }

    public class Member
    {
        public double YoungModulus { get; set; } = 30000;
    }

    public class Anchors
    {
        /// <summary>
        /// Each entry pairs a Force with a Point. The Point list starts empty and is filled by the
        /// caller.
        /// </summary>
        public List<PointList> Points { get; set; } = new List<PointList> ();

        public double Diameter { get; set; } = 1;
    }
    public class PointList 
    {
        public double Force { get; set; }

        public List<double> Point { get; set; } = new List<double>();
    }

    public class Profile
    {
        public List<List<double>> ProfileOutline { get; set; } = new List<List<double>>();

        public List<List<double>>  ProfileInline { get; set; } = new List<List<double>>();
    }

    public class Stiffeners
    {
    }

    public class PressureZone
    {
        public double A { get; set; }

        public double B { get; set; }

        public double C { get; set; }
    }
}
