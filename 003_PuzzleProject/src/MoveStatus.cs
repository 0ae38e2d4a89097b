/*
 * Enumerates four move directions plus a separate BadMove status value.
 */
using System.Windows.Controls;
using Image = System.Windows.Controls.Image;

namespace PuzzleProject
{
    internal enum MoveStatus
    {
        Up,
        Down,
        Left,
        Right,
        BadMove
    }
}
