/*
 * Keeps one static map from string keys to integer counts.
 */
using System.Collections.Generic;
using System.Windows.Forms;

class CounterRegistry
{
    internal static Dictionary<string, int> CountsByKey;
}
