using System;
using System.ComponentModel.DataAnnotations;
using System.Net;

namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// Provides details about any errors while
    /// making newsData API calls
    /// </summary>
    public class NewsData
    {
        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the status code.
        /// </summary>
        /// <value>
        /// The status code.
        /// </value>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Gets or sets the error exception.
        /// </summary>
        /// <value>
        /// The error exception.
        /// </value>
        public Exception ErrorException { get; set; }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>
        /// The ID.
        /// </value>
        [Display(Name = "ID")]
        public int id { get; set; }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        [Display(Name = "Image")]
        public byte[] image { get; set; }

        /// <summary>
        /// Gets or sets the name of the image.
        /// </summary>
        /// <value>
        /// The name of the image.
        /// </value>
        [Display(Name = "Image Name")]
        public string imageName { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [Display(Name = "Description")]
        public string description { get; set; }

        /// <summary>
        /// Gets or sets the region.
        /// </summary>
        /// <value>
        /// The region.
        /// </value>
        [Display(Name = "Region")]
        public string region { get; set; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>
        /// The language.
        /// </value>
        [Display(Name = "Language")]
        public int language { get; set; }

        /// <summary>
        /// Gets or sets the sequence.
        /// </summary>
        /// <value>
        /// The sequence.
        /// </value>
        [Display(Name = "Sequence")]
        public int sequence { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        [Display(Name = "isActive")]
        public bool isActive { get; set; }

        /// <summary>
        /// Gets or sets the modified.
        /// </summary>
        /// <value>
        /// The modified.
        /// </value>
        [Display(Name = "Modified")]
        public DateTime modified { get; set; }

        /// <summary>
        /// Gets or sets the modified by.
        /// </summary>
        /// <value>
        /// The modified by.
        /// </value>
        [Display(Name = "ModifiedBy")]
        public int modifiedBy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [newsImage added].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [newsImage added]; otherwise, <c>false</c>.
        /// </value>
        [Display(Name = "NewsImageAdded")]
        public bool newsImageAdded { get; set; }
    }
}
