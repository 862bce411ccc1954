/*
 * Caches one description field of a WORMapper business object, fetched by key through GetField, so
 * repeated requests for the same key skip the lookup. SetDescription primes the cache directly.
 */
using System;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Util
{
    [Serializable]
    public class LightWeightDescription<T> where T : WORMapperBusinessBase<T>
    {
        private string _descriptionField;
        
        public LightWeightDescription(string descriptionField)
        {
            _descriptionField = descriptionField;
        }
        
        private string _description;
        private object _objectKey;

        public string GetDescription(object currentKey)
        {
            if (currentKey == null)
            {
                _objectKey = null;
                return string.Empty;
            }

            // Keys are compared by reference, so an equal value held in another object, such as a
            // newly boxed number, triggers a fresh fetch.
            if (currentKey == _objectKey)
                return _description;

            _objectKey = currentKey;
            _description = WORMapperBusinessBase<T>.GetField<string>(_descriptionField, currentKey);
            return _description;
        }

        public void SetDescription(object currentKey, string description)
        {
            _objectKey = currentKey;
            _description = description;
        }
    }
}
