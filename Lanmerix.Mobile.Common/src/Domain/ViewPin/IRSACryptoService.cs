/*
 * Supplies a public key and decrypts string data, both asynchronously.
 */
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common.Domain.ViewPin
{
    public interface IRSACryptoService
    {
        Task<string> GetPublicKey();
        Task<string> Decrypt(string data);
    }
}
