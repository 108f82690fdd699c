/*
 * Reads and updates an S-57 chart database that sits behind a native pointer, such as the one
 * S57Layer.Database supplies. Variable-size results use a two-call pattern. The first call passes
 * no buffer so the native side can report the needed length. The second call fills a buffer of
 * that size. A -1 from either call is treated as failure.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace Enchart2dSharp.Layers
{
    public class S57Database(nint ptr)
    {
        private nint _ptr = ptr;

        public List<S57DatasetInfo> GetInfos() {
            var len = 0;
            if (Enchart2dApi.s57_database_get_infos(_ptr, null, ref len) == -1)
            {
                return [];
            }
            var stringBuilder = new StringBuilder(len);
            if (Enchart2dApi.s57_database_get_infos(_ptr, stringBuilder, ref len) == -1)
            {
                return [];
            }
            // Failure or a JSON null yields an empty list, while malformed JSON makes
            // JsonSerializer throw.
            return JsonSerializer.Deserialize<List<S57DatasetInfo>>(stringBuilder.ToString()) ?? [];
        }

        /// <summary>
        /// Both methods report success only when the native result is 0.
        /// </summary>
        public bool Update(string hwId, string permitPath, string exchangeSetRootDirectory) => Enchart2dApi.s57_database_update_s63(_ptr, hwId, permitPath, exchangeSetRootDirectory) == 0;
        public bool ImportPortrayal(byte[] portrayal) => Enchart2dApi.s57_database_import_portrayal(_ptr, portrayal, portrayal.Length) == 0;

        public byte[]? ExportPortrayal(string identifier)
        {
            var len = 0;
            if (Enchart2dApi.s57_database_export_portrayal(_ptr, identifier, null, ref len) == -1)
            {
                return null;
            }
            var bytes = new byte[len];
            if (Enchart2dApi.s57_database_export_portrayal(_ptr, identifier, bytes, ref len) == -1)
            {
                return null;
            }
            return bytes;
        }
    }
}
