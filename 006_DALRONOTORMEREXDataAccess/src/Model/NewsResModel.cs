/*
 * Carries one news item: image bytes and name, description, region, language, sequence, active
 * flag and modification data. It also holds an error message, an HTTP status code and an exception
 * for reporting a failed request. `Display` attributes supply the labels; the three error fields
 * have none.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Net;

namespace DALRONO.TORMEREX.DataAccess.Model
{
    public class NewsResModel
    {
        [Display(Name = "ID")]
        public int id { get; set; }

        [Display(Name = "Image")]
        public byte[] image { get; set; }

        [Display(Name = "Image Name")]
        public string imageName { get; set; }

        [Display(Name = "Description")]
        public string description { get; set; }

        [Display(Name = "Region")]
        public string region { get; set; }

        [Display(Name = "Language")]
        public int language { get; set; }

        [Display(Name = "Sequence")]
        public int sequence { get; set; }

        [Display(Name = "isActive")]
        public bool isActive { get; set; }

        [Display(Name = "Modified")]
        public DateTime modified { get; set; }

        [Display(Name = "ModifiedBy")]
        public int modifiedBy { get; set; }

        /// <summary>
        /// The error message, status code and exception describe how the request that produced this
        /// item ended, separate from the item's own fields.
        /// </summary>
        public string ErrorMessage { get; set; }
        public HttpStatusCode StatusCode { get; set; }
        public Exception ErrorException { get; set; }

        [Display(Name = "NewsImageAdded")]
        public bool newsImageAdded { get; set; }
    
    }
}
