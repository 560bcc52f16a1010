using System.Threading.Tasks;
using Norvovan.brisaLor.Interop.Common.ViewModel;

namespace Norvovan.brisaLor.Interop.Common.Interface
{
    /// <summary>
    /// Thao tác với server lưu trữ file
    /// </summary>
    public interface IFileStorageService
    {
        /// <summary>
        /// Kết nối đến file server
        /// </summary>
        bool ConnectFileServer();

        /// <summary>
        /// Tải file lên file server
        /// </summary>
        /// <param name="SourcePath">Đường dẫn file nguồn</param>
        /// <param name="DestinationPath">Đường dẫn thư mục lưu file</param>
        Task<AddResultViewModel> UploadFile(string SourcePath, string DestinationPath);

        /// <summary>
        /// Tải file từ file server
        /// </summary>
        Task<bool> DownloadFile(string SourceFileServer, string DestinationPath);

        /// <summary>
        /// Xóa file trên file server
        /// </summary>
        /// <param name="FileName">Tên file</param>
        Task DeleteFile(string FileName);

        /// <summary>
        /// Đổi tên file trên file server
        /// </summary>
        /// <param name="Filename">Tên file hiện tại</param>
        /// <param name="newFilename">Tên file mới muốn đổi</param>
        void RenameFile(string Filename, string newFilename);

        /// <summary>
        /// Lấy độ lớn file
        /// </summary>
        /// <param name="Filename">Tên file trên server</param>
        /// <returns>Độ lớn của file trả về bằng Bytes</returns>
        Task<long> GetFilesize(string Filename);

        /// <summary>
        /// Kiểm tra xem có tồn tại file không
        /// </summary>
        /// <param name="Filename">Đường dẫn file</param>
        Task<bool> FileExists(string Filename);

        /// <summary>
        /// Tạo thư mục mới nếu chưa tồn tại
        /// </summary>
        /// <param name="DirectoryPath">Tên thư mục cần tạo</param>
        void CreateDirectory(string DirectoryPath);

        /// <summary>
        /// Trả về true nếu file server tồn tại đường dẫn thư mục
        /// </summary>
        /// <param name="Path">Đường dẫn thư mục cần test</param>
        bool DirectoryExists(string Path);

        /// <summary>
        /// Lấy chuỗi kết nối file server trong file xml
        /// </summary>
        /// <param name="filePath">Đường dẫn file xml config (dùng khi cập nhật thông tin kết nối)</param>
        string GetCurrentConnectionString(string filePath);
    }
}
