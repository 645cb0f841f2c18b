/*
 * A part of a pooled object that CPoolIdBase tells about the pool's life cycle.
 */
namespace SolvoTix
{
	public interface IPoolable
	{
		/// <summary>Once, right after the pool has created the object.</summary>
		void OnPoolInit();

		/// <summary>Each time the object is taken from the pool.</summary>
		void OnGetFromPool();

		/// <summary>Each time the object goes back to the pool.</summary>
		void OnReturnToPool();
	}
}
