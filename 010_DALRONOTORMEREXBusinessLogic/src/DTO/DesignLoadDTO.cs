/*
 * Holds one design load result: displacement and stress lists, the minimum and maximum stress, and
 * the compressive and suction forces. The copy constructor gives the copy its own new lists, so
 * adding or removing items on one object leaves the other's lists unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class DesignLoadDTO
    {
        public List<DisplacementItemDTO> DisplacementList { get; set; }
        public List<StressDTO> StressList { get; set; }
        public double MinStressValue { get; set; }
        public double MaxStressValue { get; set; }
        public double CompressiveForce { get; set; }
        public double SuctionForce { get; set; }

        public DesignLoadDTO()
        {

        }

        public DesignLoadDTO(DesignLoadDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // Each item goes through its own type's constructor that takes an item. A null source
            // list becomes an empty list, so a copy never has null lists, unlike a
            // default-constructed instance.
            DisplacementList = source.DisplacementList != null 
                ? source.DisplacementList.Select(item => new DisplacementItemDTO(item)).ToList()
                : new List<DisplacementItemDTO>();

            StressList = source.StressList != null
                ? source.StressList.Select(item => new StressDTO(item)).ToList()
                : new List<StressDTO>();

            MinStressValue = source.MinStressValue;
            MaxStressValue = source.MaxStressValue;
            CompressiveForce = source.CompressiveForce;
            SuctionForce = source.SuctionForce;
        }

    }
}
