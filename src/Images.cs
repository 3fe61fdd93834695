/*
 * Holds an image address and whether it is selected, exposed through the URL and Select properties
 * that read and write the public fields _url and _select.
 */
namespace jalrara
{
    public class Images
    {
        public string _url;
        public bool _select;

        public string URL 
        {
        get 
            { 
                return _url;
            }
        set 
            { 
                _url = value; 
            }
        }

        public bool Select 
        {
            get 
            { 
                return _select; 
            }
            set 
            { 
                _select = value; 
            }
        }
    }
}
