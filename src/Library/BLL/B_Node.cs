/*
 * Declares the B_Node class, which has no members.
 */
namespace EvreTix.BLL
{
    public class B_Node
    {
    }
}
