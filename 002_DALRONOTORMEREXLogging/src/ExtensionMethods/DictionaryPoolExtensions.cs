/*
 * Runs a callback on a dictionary taken from DictionaryPool and hands it back to the pool in a
 * finally block, so it is returned even when the callback throws. The callback should not keep the
 * dictionary after it returns.
 */
using System;
using System.Collections.Generic;
using DALRONO.TORMEREX.Logging.Implementations;

namespace DALRONO.TORMEREX.Logging.ExtensionMethods
{
    public static class DictionaryPoolExtensions
    {
        public static TResult UsePooledDictionary<TKey, TValue, TResult>(Func<Dictionary<TKey, TValue>, TResult> action)
        {
            var dictionary = DictionaryPool<TKey, TValue>.Get();
            try
            {
                return action(dictionary);
            }
            finally
            {
                DictionaryPool<TKey, TValue>.Return(dictionary);
            }
        }

        public static void UsePooledDictionary<TKey, TValue>(Action<Dictionary<TKey, TValue>> action)
        {
            var dictionary = DictionaryPool<TKey, TValue>.Get();
            try
            {
                action(dictionary);
            }
            finally
            {
                DictionaryPool<TKey, TValue>.Return(dictionary);
            }
        }
    }
}
