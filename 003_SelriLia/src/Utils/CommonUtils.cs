using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Web;
using System.Windows.Threading;
using System.Windows;
using log4net;
namespace SelriLia.Utils
{
    public class CommonUtils
    {
        /// <summary>
        /// Deep copy through a serialize/deserialize round trip, so element types must be
        /// serializable by DataContractSerializer. Null input throws at GetType. Input that doesn't
        /// come back as List&lt;T&gt; yields null.
        /// </summary>
        public static List<T> Clone<T>(Object List)
        {
            //序列化成流  
            using (Stream stream = new MemoryStream())
            {
                DataContractSerializer serializer = new DataContractSerializer(List.GetType());
                serializer.WriteObject(stream, List);
                // Rewinds so ReadObject starts at the beginning.
                long postion = stream.Seek(0, System.IO.SeekOrigin.Begin);
                //反序列化成新对象   
                return serializer.ReadObject(stream) as List<T>;
            }
        }

    }
}
