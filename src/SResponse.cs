/*
 * Collects the outcome of one request and serializes it to JSON. Callers mark failure through
 * AddException or AddErrorMessage, attach data or a message through the other setters, then call
 * GetFinal. Setters simply overwrite fields, so the last call for a field wins.
 */
using System;
using System.Web;
using Newtonsoft.Json;

namespace CoreWeb 
{
    public class SResponse 
    {
        public string status { get; set; }
        public bool error { get; set; }
        /// <summary>
        /// Kept out of the JSON; the client sees only the text AddException copies into message.
        /// </summary>
        [JsonIgnore]
        public Exception exception { get; set; }
        public string message { get; set; } // Este mesajul Detaliat de raspuns
        public object obj { get; set; } // Contine obiectele DTO
        public object obj2 { get; set; }

        public SResponse()
        {
            this.error = false;
        }

        public SResponse(string status, bool error, Exception ex, string message, object obj)
        {
            this.status = status;
            this.error = error;
            this.exception = ex;
            this.message = message;
            this.obj = obj;
        }

        public SResponse(string status, bool error, Exception ex, string message)
        {
            this.status = status;
            this.error = error;
            this.exception = ex;
            this.message = message;
        }

        /// <summary>
        /// Message becomes the exception text plus one level of inner text, e.g. "Timeout -
        /// InnerMessage: Socket closed"; deeper inner exceptions are not included.
        /// </summary>
        public void AddException(Exception ex)
        {
            this.error = true;
            this.exception = ex;
            message = string.Format("{0}", ex.Message);

            if (ex.InnerException != null)
            {
                message += string.Format(" - InnerMessage: {0}", ex.InnerException.Message);
            }
        }
        public void AddErrorMessage(string message)
        {
            this.error = true;
            this.message = message;
        }
        public void AddSuccessResult(object obj)
        {
            this.obj = obj;
        }
        public void AddSuccessResult(string status, object obj)
        {
            this.status = status;
            this.obj = obj;
        }
        /// <summary>
        /// Leaves error untouched, so a success message after an error still returns error=true.
        /// </summary>
        public void AddSuccessMessage(string message)
        {
            this.message = message;
        }
        public void AddObject2(object obj2)
        {
            this.obj2 = obj2;
        }
        public void AddStatus(string status)
        {
            this.status = status;
        }

        /// <summary>
        /// Serializes every public property except exception, nulls included.
        /// </summary>
        public string GetFinal()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
