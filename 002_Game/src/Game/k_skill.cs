/*
 * Empty class in the Game namespace; it declares no skill constants.
 */
namespace Game{
    public class k_skill
    {        
    }
}
