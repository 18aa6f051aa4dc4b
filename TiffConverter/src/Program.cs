using System.ServiceProcess;

namespace TiffConverter
{
    /*

    Tiff Header : 8bytes
        byte order(2bytes), 
        version(2bytes), 
        offset of first Image File Diretory(IFD) : 4 bytes

    Tiff Image File Directory
        각 IFD는 아래와 같은 구조를 갖는다,

        Field Counter, 2 byte : 한 페이지에 들어가는 필드의 개수
        Image File Entry(tag 12 byte), 12 * n byte : 첫 번째 이미지 파일 엔트리부터 저장됨
        Next IFD offset, 4 byte : 다음 IFD offset
        Value, n byte : value offset된 tag의 실제 값이 저장되는 위치

        각 이미지 파일 엔트리는 12바이트로 구성되어 있으며
        아래 필드로 구성되어 있다.

        Tag, 2 byte : 파일 엔트리의 tag이름
        data type, 2 byte : 엔트리의 값의 종류를 나타냄
        length(data count), 4 byte : 현재 IFD에서 cnt만큼의 값들은 data type형 배열을 나타냄
        value or offset, 4 byte : 해당 값의 value 또는 value가 저장된 offset
    */

    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        static void Main()
        {
            // The TIFF layout described above is produced by Tiff.Save. This process only hosts
            // the service, and ServiceBase.Run blocks until the service control manager stops it.
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new ServiceMain() 
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
