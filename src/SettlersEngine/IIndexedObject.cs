/*
 * Exposes a readable and writable integer Index on implementing objects.
 */
using System;

namespace SettlersEngine
{
    public interface IIndexedObject
    {
        int Index { get; set; }
    }
}    
