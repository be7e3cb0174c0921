/*
 * One asynchronous action; callers await Run without knowing what it does.
 */
using System.Threading.Tasks;

namespace Torretec.Interfaces.Strategy
{
    public interface IStrategy
    {
        Task Run();
    }
}
