global using AbstractReport = Contracts.DTO.Reports.OSH1.AbstractReport;
