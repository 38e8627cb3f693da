using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Parse
{
    public class ParseObject
    {
        public ParseObject(string className)
        {
            throw new System.NotImplementedException();
        }

        public static ParseQuery<ParseObject> GetQuery(string className)
        {
            throw new System.NotImplementedException();
        }

        public object this[string key] { set { throw new System.NotImplementedException(); } }

        public T Get<T>(string key)
        {
            throw new System.NotImplementedException();
        }

        public Task SaveAsync()
        {
            throw new System.NotImplementedException();
        }

        public Task DeleteAsync()
        {
            throw new System.NotImplementedException();
        }

        public string ObjectId { get; set; }

        public DateTime? UpdatedAt { get; set; }
    }

    public class ParseQuery<T> where T : ParseObject
    {
        public Task<T> GetAsync(string objectId)
        {
            throw new System.NotImplementedException();
        }
    }

    public class ParseFile
    {
        public ParseFile(string name, byte[] data)
        {
            throw new System.NotImplementedException();
        }

        public Task SaveAsync()
        {
            throw new System.NotImplementedException();
        }

        public Uri Url { get; set; }
    }
}

