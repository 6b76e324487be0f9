/*
 * Enums for the stored type of a preference and for how a component is found.
 */
using System;

using Jalrinor.Cs.Reflections;

using UnityEngine;

namespace Jalrinor.Initializers.Attributes
{
    public enum PrefType
    {
        String,
        Integer,
        Float
    }

    public enum ComponentType
    {
        Class,
        Field,
        Find
    }
}
