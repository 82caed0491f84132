namespace DALRONO.TORMEREX.DataAccess.Helper
{
    public partial class LocalizedTexts
    {
        private string zalleVo;

        /// <summary>
        /// Gets or sets the program's name, the caption of its message boxes and its window title.
        /// </summary>
        public string ZalleVo
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(zalleVo))
                {
                    return zalleVo;
                }
                return "ZalleVo";
            }
            set
            {
                if (value != zalleVo)
                {
                    zalleVo = value;
                }
                this.RaisePropertyChanged("ZalleVo");
            }
        }
    }
}
